/*
 * Manages Google Play Games sign-in, achievements and leaderboards, and draws their on-screen
 * buttons. Start activates the Play Games platform once per run, then tries a sign-in two seconds
 * later if the app has been running for under 20 seconds. The sign-in callback sets the flags that
 * OnGUI reads to choose its buttons. Other scripts call the public methods to report achievements
 * and scores. The achievement and UI methods do nothing unless the local user is authenticated.
 */
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class conectGooglePlay : MonoBehaviour
{

    public Texture gpTxtr;
    public float posX=3.39f;
    public float posY;
    public string achievement = "ACHIEVEMENT_ID_PLACEHOLDER";
    /// <summary>
    /// Set only by a successful sign-in callback; OnGUI uses it to pick between the achievement and
    /// leaderboard buttons and the sign-in button.
    /// </summary>
    private bool conected;
    public float stepsToIncrement;
    /// <summary>
    /// Once a sign-in fails, this blocks further sign-in attempts until the sign-in button clears
    /// it.
    /// </summary>
    private bool falloLogin;
    /// <summary>
    /// Static, so it outlives this component: later instances skip Activate instead of calling it
    /// again.
    /// </summary>
    private static bool once=false;
    public GUISkin laSkin;

    void Start()
    {
        conected = false;
        if (!once)
        {
            PlayGamesPlatform.Activate();
            once = true;
        }
        StartCoroutine(LateStart());

    }

    IEnumerator LateStart()
    {
        // Compares against real time since the app started, so an instance created after 20
        // seconds, such as one in a later scene, makes no automatic attempt.
        if (Time.realtimeSinceStartup < 20)
        {
            yield return new WaitForSeconds(2);
            ConectarGoogle();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void ConectarGoogle()
    {
        if (!conected && !falloLogin) {
            // The callback may run on a later frame, so the buttons only change after the result
            // arrives.
            Social.localUser.Authenticate((bool success) => {
                // handle success or failure
                if (success)
                {
                    conected = true;
                    Debug.Log("You've successfully logged in");
                }
                else
                {
                    falloLogin = true;
                    Debug.Log("Login failed for some reason");
                }
            });
        }
    }

    //Achievements
    public void Achieve(string achievement)
    {

        if (Social.localUser.authenticated)
        {
            // Reporting 100 percent progress marks the achievement as complete.
            Social.ReportProgress(achievement, 100.0f, (bool success) =>
            {
                if (success)
                {
                    Debug.Log("You've successfully logged in");
                }
                else
                {
                    Debug.Log("Login failed for some reason");
                }
            });
        }
    }

    //incremental achievements
    public void IncrementAchieve(string achievement, int stepsToIncrement)
    {

        if (Social.localUser.authenticated)
        {
            // Calls the Play Games instance directly rather than going through Social, passing the
            // step count as given.
            PlayGamesPlatform.Instance.IncrementAchievement(achievement, stepsToIncrement, (bool success) =>
            {
                if (success)
                {
                    Debug.Log("You've successfully logged in");
                }
                else
                {
                    Debug.Log("Login failed for some reason");
                }
            });
        }
    }

    //Leader Boards
    public void AddScoreToLeaderBoard(string leaderBoardID, long Score)
    {

        // There is no authentication check here, unlike the achievement methods; success or
        // failure only reaches the log.
        Social.ReportScore(Score, leaderBoardID, (bool success) =>
        {
            // handle success or failure
            if (success)
            {
                Debug.Log("You've successfully logged in");
            }
            else
            {
                Debug.Log("Login failed for some reason");
            }
        });

    }
    //Enseña ventana de rankings
    public void ToLeaderBoard()
    {

        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
    }
    //Enseña ventana de logros
    public void ToAchievement()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
    }

    void OnGUI()
    {

        GUI.skin = laSkin;
        // A higher depth draws behind GUI code that uses a lower depth.
        GUI.depth = 20;




        // A touchPad value of 0 puts the buttons at the top left; a value other than 0 or 1 draws
        // nothing. With a screen height of 800, each button is 100 px square: Leader is at y 0 and
        // Show at y 100.
        if (PlayerPrefs.GetInt("touchPad") == 0)
        {
            if (conected)
            {


                if (GUI.Button(new Rect(0, Screen.height / 8, Screen.height / 8, Screen.height / 8), "Show"))
                {

                    ToAchievement();
                };
                if (GUI.Button(new Rect(0, 0, Screen.height / 8, Screen.height / 8), "Leader"))
                {

                    ToLeaderBoard();
                };
            }

            if (!conected)
            {
                {
                    // The button has no label; the icon drawn over it supplies the visual.
                    if (GUI.Button(new Rect(0, 0, 0.125f * Screen.height, 0.125f * Screen.height), string.Empty))
                    {
                        conected = false;
                        // Clearing the failure flag lets ConectarGoogle run again even after an
                        // earlier failure.
                        falloLogin = false;
                        ConectarGoogle();
                    };
                    // The icon is 10% of screen height, 80 px for a height of 800, offset by 5 and
                    // 4 px so it sits inside the 100 px button.
                    GUI.DrawTexture(new Rect(5, 4, 0.1f * Screen.height, 0.1f * Screen.height), gpTxtr);
                }
            }
        }
        // A touchPad value of 1 moves the layout to the bottom left: for a height of 800, Show is
        // at y 700 and Leader at y 600.
        if (PlayerPrefs.GetInt("touchPad") == 1)
        {
            if (conected)
            {


                if (GUI.Button(new Rect(0, Screen.height - Screen.height / 8, Screen.height / 8, Screen.height / 8), "Show"))
                {

                    ToAchievement();
                };
                if (GUI.Button(new Rect(0, Screen.height - Screen.height / 4, Screen.height / 8, Screen.height / 8), "Leader"))
                {

                    ToLeaderBoard();
                };
            }
            if (!conected)
            {
                {
                    if (GUI.Button(new Rect(0, Screen.height - 0.125f * Screen.height, 0.125f * Screen.height, 0.125f * Screen.height), string.Empty))
                    {
                        conected = false;
                        falloLogin = false;
                        ConectarGoogle();
                    };
                    GUI.DrawTexture(new Rect(5, Screen.height - 0.125f * Screen.height + 4, 0.1f * Screen.height, 0.1f * Screen.height), gpTxtr);
                }
            }
        }
    }




}
