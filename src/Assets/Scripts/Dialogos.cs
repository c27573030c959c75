/*
 * XmlSerializer record: name attribute plus Texto and Personaje child elements.
 */
using UnityEngine;
using System.Xml.Serialization;

public class Dialogos
{
    [XmlAttribute("name")]
    public string name;
	[XmlElement("Texto")]
	public  string texto;
    [XmlElement("Personaje")]
    public int personaje;
}
