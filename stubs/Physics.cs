// Stand-in for Unity's physics (Unity can't be had here), plain: axis-aligned box colliders (no
// rotation), gravity, rest and friction on solid colliders, forces, trigger and collision messages, raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum ForceMode { Force, Impulse }
	public enum QueryTriggerInteraction { UseGlobal, Ignore }

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
		internal virtual (Vector3 min, Vector3 max) Caja => (transform.position, transform.position);
		internal bool Activo => !destroyed && enabled && gameObject.activeInHierarchy && !gameObject.EsAsset;
	}

	public class BoxCollider : Collider {
		internal Vector3 center;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// The box ignores the object's rotation and stays axis-aligned, unlike Unity's box
		/// collider, which turns with its transform.
		/// </summary>
		internal override (Vector3 min, Vector3 max) Caja {
			get {
				Vector3 s = transform.lossyScale, c = transform.position + Vector3.Scale(s, center);
				Vector3 e = Vector3.Scale(s, size) / 2f;
				e = new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z));
				return (c - e, c + e);
			}
		}
	}

	public class Rigidbody : Component {
		public bool useGravity = true;
		public bool detectCollisions = true;
		internal float mass = 1f;
		internal Vector3 velocity;
		internal bool dormido;
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) {
			velocity += mode == ForceMode.Impulse ? force / mass : force / mass * Time.deltaTime;
			dormido = false;
		}
		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
		public void Sleep() { dormido = true; velocity = Vector3.zero; }
		public void WakeUp() => dormido = false;
	}

	public class Collision { internal Collider collider; }

	public struct Ray {
		internal Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Vector3 point, normal;
		internal float distance;
		internal Collider collider;
		public Transform transform => collider?.transform;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60f;
		public Ray ScreenPointToRay(Vector3 pos) {
			float t = MathF.Tan(fieldOfView * MathF.PI / 360f);
			float nx = (pos.x / Screen.width * 2f - 1f) * t * Screen.width / Screen.height, ny = (pos.y / Screen.height * 2f - 1f) * t;
			return new Ray(transform.position, transform.rotation * new Vector3(nx, ny, 1f));
		}
	}

	public static class Physics {
		static readonly Vector3 gravedad = new Vector3(0, -9.81f, 0);
		const float contacto = 0.01f, rozamiento = 0.6f;
		static HashSet<(Collider, Collider)> disparos = new HashSet<(Collider, Collider)>(), choques = new HashSet<(Collider, Collider)>();

		internal static void Limpia() { disparos.Clear(); choques.Clear(); }

		static List<Collider> Colliders() => Engine.objetos.SelectMany(g => g.comps.OfType<Collider>()).Where(c => c.Activo).ToList();

		static bool Solapan(Collider a, Collider b, float holgura) {
			var (amin, amax) = a.Caja;
			var (bmin, bmax) = b.Caja;
			return amin.x < bmax.x + holgura && bmin.x < amax.x + holgura && amin.y < bmax.y + holgura
				&& bmin.y < amax.y + holgura && amin.z < bmax.z + holgura && bmin.z < amax.z + holgura;
		}

		static Rigidbody Cuerpo(Collider c) {
			Rigidbody rb = c.attachedRigidbody;
			return rb != null && !rb.destroyed ? rb : null;
		}

		internal static void Paso(float dt) {
			List<Collider> todos = Colliders();
			foreach (Rigidbody rb in Engine.objetos.Where(g => g.activeInHierarchy && !g.EsAsset).SelectMany(g => g.comps.OfType<Rigidbody>()).ToList()) {
				if (rb.dormido) continue;
				if (rb.useGravity) rb.velocity += gravedad * dt;
				rb.transform.position += rb.velocity * dt;
				if (!rb.detectCollisions) continue;
				bool apoyado = false;
				foreach (Collider propio in todos.Where(c => !c.isTrigger && Cuerpo(c) == rb))
					foreach (Collider otro in todos.Where(c => !c.isTrigger && Cuerpo(c) != rb))
						if (Solapan(propio, otro, 0f)) apoyado |= Separa(rb, propio, otro);
				// Friction of the collider it rests on: the horizontal speed falls at 0.6 x gravity, down to 0.
				Vector3 v = rb.velocity, h = new Vector3(v.x, 0, v.z);
				float freno = rozamiento * -gravedad.y * dt;
				if (apoyado) rb.velocity = h.magnitude <= freno ? new Vector3(0, v.y, 0) : v - h * (freno / h.magnitude);
			}
			var nuevosDisparos = new HashSet<(Collider, Collider)>();
			var nuevosChoques = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < todos.Count; i++)
				for (int j = i + 1; j < todos.Count; j++) {
					Collider a = todos[i], b = todos[j];
					Rigidbody ra = Cuerpo(a), rb = Cuerpo(b);
					if (ra == rb || (ra == null && rb == null) || (ra != null && !ra.detectCollisions) || (rb != null && !rb.detectCollisions)) continue;
					if (a.isTrigger || b.isTrigger) {
						if (Solapan(a, b, 0f)) nuevosDisparos.Add((a, b));
					} else if (Solapan(a, b, contacto)) nuevosChoques.Add((a, b));
				}
			foreach (var (a, b) in nuevosDisparos) Avisa(a, b, disparos.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var (a, b) in disparos.Where(p => !nuevosDisparos.Contains(p) && p.Item1.Activo && p.Item2.Activo)) Avisa(a, b, "OnTriggerExit");
			// Only OnCollisionEnter is sent. This stub never sends OnCollisionStay or
			// OnCollisionExit, both of which Unity sends.
			foreach (var (a, b) in nuevosChoques.Where(p => !choques.Contains(p))) Avisa(a, b, "OnCollisionEnter");
			disparos = nuevosDisparos;
			choques = nuevosChoques;
		}

		// Pushes the body out of a solid collider along the axis of least overlap; true when pushed up (resting on it).
		static bool Separa(Rigidbody rb, Collider propio, Collider otro) {
			var (amin, amax) = propio.Caja;
			var (bmin, bmax) = otro.Caja;
			float[] empuje = { bmax.x - amin.x, bmin.x - amax.x, bmax.y - amin.y, bmin.y - amax.y, bmax.z - amin.z, bmin.z - amax.z };
			int k = Enumerable.Range(0, 6).OrderBy(i => Math.Abs(empuje[i])).First();
			Vector3 d = new Vector3(k / 2 == 0 ? empuje[k] : 0, k / 2 == 1 ? empuje[k] : 0, k / 2 == 2 ? empuje[k] : 0);
			rb.transform.position += d;
			Vector3 v = rb.velocity;
			if (k / 2 == 0 && v.x * d.x < 0) v.x = 0;
			if (k / 2 == 1 && v.y * d.y < 0) v.y = 0;
			if (k / 2 == 2 && v.z * d.z < 0) v.z = 0;
			rb.velocity = v;
			return k == 2;
		}

		static void Avisa(Collider a, Collider b, string mensaje) {
			bool choque = mensaje == "OnCollisionEnter";
			foreach (var (yo, otro) in new[] { (a, b), (b, a) }) {
				object arg = choque ? new Collision { collider = otro } : otro;
				Engine.Envia(yo.gameObject, mensaje, arg);
				Rigidbody rb = Cuerpo(yo);
				if (rb != null && rb.gameObject != yo.gameObject) Engine.Envia(rb.gameObject, mensaje, arg);
			}
		}

		static bool Lanza(Ray ray, out RaycastHit hit, float maxDistance, int layerMask, QueryTriggerInteraction q) {
			hit = default;
			float mejor = maxDistance;
			bool toco = false;
			foreach (Collider c in Colliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || (c.isTrigger && q == QueryTriggerInteraction.Ignore)) continue;
				var (min, max) = c.Caja;
				Vector3 o = ray.origin, d = ray.direction;
				if (o.x > min.x && o.x < max.x && o.y > min.y && o.y < max.y && o.z > min.z && o.z < max.z) continue;
				float tmin = 0f, tmax = mejor;
				Vector3 normal = Vector3.zero;
				bool fuera = false;
				for (int eje = 0; eje < 3 && !fuera; eje++) {
					float oe = eje == 0 ? o.x : eje == 1 ? o.y : o.z, de = eje == 0 ? d.x : eje == 1 ? d.y : d.z;
					float lo = eje == 0 ? min.x : eje == 1 ? min.y : min.z, hi = eje == 0 ? max.x : eje == 1 ? max.y : max.z;
					if (Math.Abs(de) < 1e-8f) { fuera = oe < lo || oe > hi; continue; }
					float t1 = (lo - oe) / de, t2 = (hi - oe) / de;
					float signo = -1f;
					if (t1 > t2) { (t1, t2) = (t2, t1); signo = 1f; }
					if (t1 > tmin) {
						tmin = t1;
						normal = new Vector3(eje == 0 ? signo : 0, eje == 1 ? signo : 0, eje == 2 ? signo : 0);
					}
					tmax = Math.Min(tmax, t2);
					fuera = tmin > tmax;
				}
				if (fuera || tmin > mejor) continue;
				mejor = tmin;
				toco = true;
				hit = new RaycastHit { point = o + d * tmin, normal = normal, distance = tmin, collider = c };
			}
			return toco;
		}

		const int porDefecto = ~(1 << 2);
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction) =>
			Lanza(new Ray(origin, direction), out _, maxDistance, layerMask, queryTriggerInteraction);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Lanza(ray, out hitInfo, float.PositiveInfinity, porDefecto, QueryTriggerInteraction.UseGlobal);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Lanza(ray, out hitInfo, maxDistance, porDefecto, QueryTriggerInteraction.UseGlobal);
	}
}
