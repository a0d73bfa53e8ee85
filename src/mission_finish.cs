/*
 * Decides when a mission scene is won or lost and shows the result screen. Start copies the
 * targets from rescue_people and destroyed_trucks on the same object and resets the static
 * counters and flags that other scripts update during play. Update checks a per-scene win
 * condition, adds the mission bonus to the Points and GesamtPoints prefs once, and records a win;
 * when missionfailed is set, it records a loss once. OnGUI then draws the score panel for the
 * finished or failed state, and its button clears the enemy list and loads the Start scene.
 */
using UnityEngine;

public class mission_finish : MonoBehaviour {

	/// <summary>
	/// Bonus added to Points and GesamtPoints on a win and shown as the mission bonus.
	/// </summary>
	public int MissionPoints;
	private int pointsForRescuedTrucks;
	private int gespoints;
    /// <summary>
    /// These statics are shared across the scene and reset in Start. This class only reads
    /// missionfinish_tmp, missionfailed and the enemy counters.
    /// </summary>
    public static bool missionfinish = false;
    public static bool missionfinish_tmp;
    private int maxrescue_people;
    private int maxdestroy_trucks;
    public static int countshootenemys;
    public static int pointsshootenemys;
    public static bool missionfailed;
    /// <summary>
    /// Limits the failure bookkeeping in Update to one run per failure.
    /// </summary>
    private bool _missionfailed_tmp;

    private string _congratulation;
    private string _missionfailed;
    private string _destroyedenemys;
    private string _missionbonus;
    private string _youget;
    private string _rescuedtrucks;
    private string _done;

    public GUISkin mySkin;

	/// <summary>
	/// Shared label style, set up in Awake before the first OnGUI call.
	/// </summary>
	private GUIStyle myStyle = new GUIStyle();

	void Start () {
        rescue_people rescuepeople = GetComponent<rescue_people>();
        // Without this component the target stays 0.
        if (rescuepeople)
        {
            maxrescue_people = rescuepeople._maxRescuedPeople;
        }
        destroyed_trucks destroyedtrucks = GetComponent<destroyed_trucks>();
        if (destroyedtrucks)
        {
            maxdestroy_trucks = destroyedtrucks._maxDestroyedTrucks;
            pointsForRescuedTrucks = destroyedtrucks._pointsForRescuedTrucks;
        }
        countshootenemys = 0;
        pointsshootenemys = 0;
        missionfinish = false;
        missionfailed = false;
        missionfinish_tmp = false;
        
		// Any other language value leaves the texts unset.
		if (Language.language == "ENGLISH")
        {
            _congratulation = "CONGRATULATION!";
            _missionfailed = "MISSION FAILED!";
            _destroyedenemys = "DESTROYED ENEMY ";
            _missionbonus = "MISSION BONUS ";
            _youget = "YOU GET ";
            _rescuedtrucks = "RESCUED TRUCKS ";
            _done = "DONE";
        }
		if (Language.language == "GERMAN")
        {
            _congratulation = "GLÜCKWUNSCH!";
            _missionfailed = "MISSION FEHLGESCHLAGEN!";
            _destroyedenemys = "ZERSTÖRTE GEGNER ";
            _missionbonus = "MISSION BONUS ";
            _youget = "DU ERHÄLTST ";
            _rescuedtrucks = "GERETTET LKW ";
            _done = "ZURÜCK";
        }
	}
    void Awake()
    {
        myStyle.normal.textColor = Color.yellow;
        myStyle.fontSize = 50;
        myStyle.fontStyle = FontStyle.Bold;
        myStyle.clipping = TextClipping.Overflow;
        useGUILayout = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Each scene has its own win test. Scene01 wins when the rescued count equals the target,
        // Scene02 and Scene04 when missionfinish_tmp is raised, and Scene03 when destroyed trucks
        // equal the target. Setting missionfinish makes the award happen only once.
        if (!missionfinish && maxrescue_people == rescue_people.rescued_people && Application.loadedLevelName == "Scene01")
        {

            gespoints = PlayerPrefs.GetInt("Points") + MissionPoints;
            PlayerPrefs.SetInt("Points", gespoints);

            missionfinish = true;
            GesamtBisher();
        }

        if (!missionfinish && missionfinish_tmp && Application.loadedLevelName == "Scene02")
        {
			gespoints = PlayerPrefs.GetInt("Points") + MissionPoints;
			PlayerPrefs.SetInt("Points", gespoints);
			
			missionfinish = true;
            GesamtBisher();
        }

        if (!missionfinish && maxdestroy_trucks == destroyed_trucks.destroyedtrucks && Application.loadedLevelName == "Scene03")
        {
			gespoints = PlayerPrefs.GetInt("Points") + MissionPoints;
			PlayerPrefs.SetInt("Points", gespoints);
			
			missionfinish = true;
            GesamtBisher();
        }

        // A failed Scene04 (its truck limit reached) is not won afterwards.
        if (!missionfinish && !missionfailed && missionfinish_tmp && Application.loadedLevelName == "Scene04")
        {
			// Scene04 adds a bonus per truck not destroyed. For example, 5 trucks with 2 destroyed
			// at 100 each give 3 × 100 = 300 on top of MissionPoints.
			gespoints = PlayerPrefs.GetInt("Points") + MissionPoints + ((maxdestroy_trucks - destroyed_trucks.destroyedtrucks) * pointsForRescuedTrucks);
			PlayerPrefs.SetInt("Points", gespoints);
			
			missionfinish = true;
			// The truck bonus goes to GesamtPoints here because GesamtBisher adds only
			// MissionPoints.
			PlayerPrefs.SetInt("GesamtPoints", PlayerPrefs.GetInt("GesamtPoints") + ((maxdestroy_trucks - destroyed_trucks.destroyedtrucks) * pointsForRescuedTrucks));
            GesamtBisher();
        }

        // A failure adds one to the failed-missions total and lowers the current difficulty's
        // counter by one, where a win raises it.
        if (missionfailed && !_missionfailed_tmp)
        {
            PlayerPrefs.SetInt("GesamtMissionenfailed", PlayerPrefs.GetInt("GesamtMissionenfailed") + 1);
            _missionfailed_tmp = true ;
            // Difficulty strings carry a colour tag prefix and must match exactly; a value that
            // matches none changes no counter.
            if (PlayerPrefs.GetString("Difficulty") == "[99FF66]Easy")
            {
                PlayerPrefs.SetInt("Easy_win_failed", PlayerPrefs.GetInt("Easy_win_failed") - 1);
            }
            if (PlayerPrefs.GetString("Difficulty") == "[FFFFFF]Normal")
            {
                PlayerPrefs.SetInt("Normal_win_failed", PlayerPrefs.GetInt("Normal_win_failed") - 1);
            }
            if (PlayerPrefs.GetString("Difficulty") == "[FF6633]Hard")
            {
                PlayerPrefs.SetInt("Hard_win_failed", PlayerPrefs.GetInt("Hard_win_failed") - 1);
            }
            if (PlayerPrefs.GetString("Difficulty") == "[FF0066]Nightmare")
            {
                PlayerPrefs.SetInt("Nightmare_win_failed", PlayerPrefs.GetInt("Nightmare_win_failed") - 1);
            }
        }
    }

    /// <summary>
    /// Records a win: adds the mission bonus to GesamtPoints and raises the win total and the
    /// current difficulty's counter by one each.
    /// </summary>
    void GesamtBisher()
    {
        PlayerPrefs.SetInt("GesamtPoints", PlayerPrefs.GetInt("GesamtPoints") + MissionPoints);
        PlayerPrefs.SetInt("GesamtMissionenWin", PlayerPrefs.GetInt("GesamtMissionenWin") + 1);

        if (PlayerPrefs.GetString("Difficulty") == "[99FF66]Easy")
        {
            PlayerPrefs.SetInt("Easy_win_failed", PlayerPrefs.GetInt("Easy_win_failed") + 1);
        }
        if (PlayerPrefs.GetString("Difficulty") == "[FFFFFF]Normal")
        {
            PlayerPrefs.SetInt("Normal_win_failed", PlayerPrefs.GetInt("Normal_win_failed") + 1);
        }
        if (PlayerPrefs.GetString("Difficulty") == "[FF6633]Hard")
        {
            PlayerPrefs.SetInt("Hard_win_failed", PlayerPrefs.GetInt("Hard_win_failed") + 1);
        }
        if (PlayerPrefs.GetString("Difficulty") == "[FF0066]Nightmare")
        {
            PlayerPrefs.SetInt("Nightmare_win_failed", PlayerPrefs.GetInt("Nightmare_win_failed") + 1);
        }
    }
    void OnGUI()
    {
        if (missionfinish)
        {
            if (Application.loadedLevelName == "Scene01")
            {
                myStyle.alignment = TextAnchor.MiddleCenter;
                GUI.Label(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 170, 100, 20), _congratulation, myStyle);
                // The total shown is enemy points plus the bonus, while Update adds only the bonus
                // to Points.
                GUI.Label(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 100, 100, 20), _destroyedenemys + countshootenemys + " = " + pointsshootenemys + " $", myStyle);
                GUI.Label(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 50, 100, 20), _missionbonus + MissionPoints + " $", myStyle);
                GUI.Label(new Rect((Screen.width / 2) - 50, (Screen.height / 2) + 20, 100, 20), _youget + (pointsshootenemys + MissionPoints) + " $", myStyle);

                if (GUI.Button(new Rect(Screen.width / 2 - 80, Screen.height / 2 + 70, 110, 60), _done, mySkin.button))
                {
                    // The static enemy list is emptied before leaving, because static data
                    // outlives the scene load.
                    EnemyList.AllEnemies.Clear();
                    Application.LoadLevel("Start");
                }
            }

            if (Application.loadedLevelName == "Scene02" || Application.loadedLevelName == "Scene03")
            {
                myStyle.alignment = TextAnchor.MiddleCenter;
                GUI.Label(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 170, 100, 20), _congratulation, myStyle);
                GUI.Label(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 100, 100, 20), _destroyedenemys + countshootenemys + " = " + pointsshootenemys + " $", myStyle);
                GUI.Label(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 50, 100, 20), _missionbonus + MissionPoints + " $", myStyle);
                GUI.Label(new Rect((Screen.width / 2) - 50, (Screen.height / 2) + 20, 100, 20), _youget + (pointsshootenemys + MissionPoints) + " $", myStyle);

                if (GUI.Button(new Rect(Screen.width / 2 - 80, Screen.height / 2 + 70, 110, 60), _done, mySkin.button))
                {
                    EnemyList.AllEnemies.Clear();
                    Application.LoadLevel("Start");
                }
            }

            if (Application.loadedLevelName == "Scene04")
            {
                myStyle.alignment = TextAnchor.MiddleCenter;
                GUI.Label(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 170, 100, 20), _congratulation, myStyle);
                GUI.Label(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 100, 100, 20), _destroyedenemys + countshootenemys + " = " + pointsshootenemys + " $", myStyle);
                // Rescued trucks are the target minus destroyed trucks, the same value used for
                // the bonus in Update.
                GUI.Label(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 50, 100, 20), _rescuedtrucks + (maxdestroy_trucks - destroyed_trucks.destroyedtrucks) + " = " + ((maxdestroy_trucks - destroyed_trucks.destroyedtrucks) * pointsForRescuedTrucks) + " $", myStyle);
                GUI.Label(new Rect((Screen.width / 2) - 50, (Screen.height / 2), 100, 20), _missionbonus + MissionPoints + " $", myStyle);
                GUI.Label(new Rect((Screen.width / 2) - 50, (Screen.height / 2) + 50, 100, 20), _youget + (pointsshootenemys + MissionPoints + ((maxdestroy_trucks - destroyed_trucks.destroyedtrucks) * pointsForRescuedTrucks)) + " $", myStyle);

                if (GUI.Button(new Rect(Screen.width / 2 - 80, Screen.height / 2 + 120, 110, 60), _done, mySkin.button))
                {
                    EnemyList.AllEnemies.Clear();
                    Application.LoadLevel("Start");
                }
            }
        }

        if (missionfailed)
        {
            myStyle.alignment = TextAnchor.MiddleCenter;
            GUI.Label(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 170, 100, 20), _missionfailed, myStyle);
            GUI.Label(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 100, 100, 20), _destroyedenemys + countshootenemys + " = " + pointsshootenemys + " $", myStyle);
            // A failed mission shows a bonus of 0 and only the enemy points as earnings.
            GUI.Label(new Rect((Screen.width / 2) - 50, (Screen.height / 2) - 50, 100, 20), _missionbonus + 0 + " $", myStyle);
            GUI.Label(new Rect((Screen.width / 2) - 50, (Screen.height / 2) + 20, 100, 20), _youget + pointsshootenemys + " $", myStyle);

            if (GUI.Button(new Rect(Screen.width / 2 - 80, Screen.height / 2 + 70, 110, 60), _done, mySkin.button))
            {
                EnemyList.AllEnemies.Clear();
                Application.LoadLevel("Start");
            }
        }
    }
}
