/*
 * Runs a golf game's menus and scoring from one object that survives scene loads. OnGUI draws the
 * screen named by the static menu value (main, level select, in-game HUD, pause, score), plus a
 * hole summary while isInHole is set. Hole numbers double as scene build indices, with scene 0 as
 * the menu scene, so changing screens means setting menu and calling Application.LoadLevel. Update
 * turns noOfHits and par into a score relative to par and, once isInHole is set, copies it into
 * holesTotal and holesHits. The summary then saves records and sums those arrays.
 */
using UnityEngine;

public class game : MonoBehaviour
{
    /// <summary>
    /// Stroke count for the current hole; static, so reachable as game.noOfHits. This class only
    /// resets it to 0, on restart, next hole and return to menu.
    /// </summary>
    public static int noOfHits = 0;
    public int noOfHoles;
    /// <summary>
    /// Par per hole, indexed by hole number from 1. The level-select grid reads holes[1] to
    /// holes[20]; Update reads holes[curentHole].
    /// </summary>
    public int[] holes;
    /// <summary>
    /// Strokes per hole number, filled by Update while isInHole is set.
    /// </summary>
    public int[] holesHits;
    /// <summary>
    /// Score relative to par per hole number. The summary sums entries 1 through curentHole, so
    /// entries for holes not played this session keep whatever they last held.
    /// </summary>
    public int[] holesTotal;
    /// <summary>
    /// Current hole number, also the build index of its scene.
    /// </summary>
    public int curentHole;
    /// <summary>
    /// While true the hole summary is drawn and Update copies the hole's score into the arrays;
    /// this class only ever sets it to false.
    /// </summary>
    public static bool isInHole = false;
    public static bool isInBirdMode = false;
    /// <summary>
    /// Strokes minus par for the current hole, recomputed every Update.
    /// </summary>
    public int holeTotalScore = 0;
    public int totalGameScore = 0;
	
	/// <summary>
	/// Virtual width and height for full-screen textures; OnGUI scales horizontally by Screen.width
	/// / normalSW.
	/// </summary>
	public float normalSW;
	public float normalSH;
	
    /// <summary>
    /// Current screen, compared against the ids below; starts at 0, which is mainMenu.
    /// </summary>
    public static int menu;
    public static int gameMenu = 1;
    public static int scoreMenu = 2;
    public static int mainMenu = 0;
    public static int pauseMenu = 4;
	public static int levelSelectMenu = 3;
    
	/// <summary>
	/// When false the in-game HUD is not drawn. Level select sets it false, and nothing in this
	/// class sets it true.
	/// </summary>
	public static bool levelLoaded = true;
	
	public GUISkin minigolfSkin;
	
	public Texture2D loadingScreen;
	public static bool showLoadingScreen = false;
	
	public static bool winGame = false;
	public Texture2D winScreen;
	
	
	public Texture2D scores9;
	public Texture2D scores19;

	public Texture2D parHits;
	public Texture2D holeTotal;
	public Texture2D totalScoreTex;
	
	public Texture2D levelEmpty;
	public Texture2D levelEmptyText;
	public Texture2D levelBlockedText;
	
	//mainmenu
	public Texture2D mainMenuBack;
	
	public Texture2D selectLevelBar;
	public Texture2D selectLevelMenu;
	public bool isOnTheSecondPage = false;
	public Texture2D arrowR;
	public Texture2D arrowL;
	public bool changeColor = false;
	public GameObject ALPrefab;
	public GameObject ARPrefab;
	
	public Texture2D scoreMenuTexture;
	
    public AudioClip music;
	
	public float hudOffsetY = 0.0f;
	public float finishScreenXOffset = 0.0f;
	
	public Texture2D AppStore;
	public Texture2D PlayStore;
	
	public string appStore = "http://www.apple.com/"; 
	public string playStore = "https://play.google.com/store"; 
	public string walkthrough = "http://www.youtube.com/";
	
	public Texture2D Speaker;
	public Texture2D SpeakerMute;
	/// <summary>
	/// Toggled by the mute buttons on level select and pause. Unmuting sets volume to 0.25 rather
	/// than restoring an earlier value.
	/// </summary>
	public bool musicIsMuted = false;
	
	public GameObject IAPObject;
	/// <summary>
	/// Read from PlayerPrefs contentUnlocked in Awake and changed only in memory by unlockContent.
	/// </summary>
	public static int levelUnlock = 0;
	
    public static bool levelSelection = false;
    
    /// <summary>
    /// Needs an AudioSource on this object, since audio is used directly. DontDestroyOnLoad keeps
    /// the object, and every instance field, alive through the LoadLevel calls in OnGUI.
    /// </summary>
    public void Awake()
    {
        audio.loop = true;
        audio.clip = music;
        audio.Play();
        DontDestroyOnLoad(this);
		
		// A default of 1 leaves only the first level playable, since the grid opens level i only
		// when Level > i.
		if(!(PlayerPrefs.HasKey("Level")))
			PlayerPrefs.SetInt("Level",1);
			
			
		// Null if no object with that name exists when Awake runs.
		IAPObject = GameObject.Find ("StartUpGameObject");
		
		levelUnlock = PlayerPrefs.GetInt("contentUnlocked", 0);
		
    }

    

    /// <summary>
    /// Each branch tests menu on its own, so a branch that changes menu lets a later branch draw in
    /// the same pass, as when the HUD's pause button leads straight into the pause branch.
    /// </summary>
    public void OnGUI()
    {
		
		
		GUI.skin = minigolfSkin;
		
		
		GUI.matrix = Matrix4x4.Scale( new Vector3( Screen.width/normalSW , Screen.height/normalSH , 1) ) ;
		
		
		Vector2 scale;
		
		
		scale.x = Screen.width/normalSW; 
		scale.y = Screen.height/768f; 
		
		
		// Replaces the matrix set above before anything is drawn, so the vertical reference is 768
		// units whatever normalSH holds. With normalSW 1024 on a 2048x1536 screen, both scales are
		// 2.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(scale.x, scale.y, 1));
		
		
		// Drawn before any menu, so menu widgets appear on top of these images.
		if( showLoadingScreen)
		{
			GUI.DrawTexture ( new Rect( 0 , 0  , normalSW , normalSH ) , loadingScreen );
		}
		
		if(winGame)
		{
			GUI.DrawTexture ( new Rect( 0 , 0  , normalSW , normalSH ) , winScreen );
			
		}
		
		if( menu == mainMenu)
        {
			Screen.lockCursor = false;
			Screen.showCursor = true;
			
			GUI.DrawTexture ( new Rect( 0 , 0  , normalSW , normalSH ) , mainMenuBack );
			
			// Start only leads to level select; the level is picked there.
			if( GUI.Button( new Rect( 384 , 500 , 256, 96 ) , "" , "startgame") )
			 	menu = levelSelectMenu;
				
			// Store buttons act only on iPhone and the OSX web player; elsewhere a click does
			// nothing. Every store button below uses the same check.
			if( GUI.Button( new Rect( 765 , 450 , 250 , 94 ) , AppStore , "restartbutton"  ) )
				if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXWebPlayer )
					Application.OpenURL( appStore );	
				
			if( GUI.Button( new Rect( 765 , 550 , 250 , 94 ) , PlayStore , "restartbutton"  ) )
				if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXWebPlayer )
					Application.OpenURL( playStore );	
		}
		
		if( menu == levelSelectMenu )
        {
			Screen.lockCursor = false;
			Screen.showCursor = true;
			
			GUI.DrawTexture ( new Rect( 0 , 0  , normalSW , normalSH ) , selectLevelMenu );			
			GUI.DrawTexture ( new Rect( normalSW * 0.05f , normalSH * 0.15f  , normalSW * 0.9f, normalSH * 0.75f ) , selectLevelBar );
		
			// Set when a mute toggle is clicked, so the level grid is skipped for that one pass.
			var hit = false;
			
			if( !musicIsMuted )
			{
				if( GUI.Button(  new Rect( 825 , 35 , 50 , 50 ) , "" , "mute") )
				{
					hit = true;
					musicIsMuted = true;
					gameObject.audio.volume = 0;
				}
			}
			else
			{
				if( GUI.Button(  new Rect( 825 , 35 , 50 , 50 ) , "" , "unmute") )
				{
					hit = true;
					musicIsMuted = false;
					gameObject.audio.volume = 0.25f;
				}
			}
				
			if( GUI.Button( new Rect( 200 , 15 , 250 , 94 ) , AppStore , "restartbutton"  ) )
				if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXWebPlayer )
					Application.OpenURL( appStore );	
				
			if( GUI.Button( new Rect( 475 , 15 , 250 , 94 ) , PlayStore , "restartbutton"  ) )
				if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXWebPlayer )
					Application.OpenURL( playStore );	

			if( !hit )
			{
				// Draws 20 tiles in four rows of five, rows 120 units apart from y 184. Tile i is
				// unlocked when PlayerPrefs Level > i. For i = 7 the row is 1 and the column 2, so
				// it sits at x 185 + 2*150 = 485, y 304.
				for( var i = 0; i < 20; i ++)
				{
								
					if(PlayerPrefs.GetInt("Level") > i)
						levelEmpty = levelEmptyText;
					else
						levelEmpty = levelBlockedText;
					
					
					if( i < 5 )
					{				
						GUI.DrawTexture ( new Rect( 185 + (i*150) , 184  , 100 , 100 ) , levelEmpty );	
						
						
						if(PlayerPrefs.GetInt("Level") > i)
						{	
						// Shows the 1-based level number and the par from holes[i+1]. The best is
						// read from the 0-based key RecordLevel + i.
						GUI.Label( new Rect( 185 + (i * 150) , 170  , 100 , 100 ) , ( i + 1 ).ToString() );
						GUI.Label( new Rect( 185 + (i * 150) , 193  , 100 , 100 ) , "PAR : " + holes[i+1] , "levelPar" );
						if(PlayerPrefs.HasKey("RecordLevel" + i.ToString()))
						GUI.Label( new Rect( 185 + (i * 150) , 210  , 100 , 100 ) , "BEST : " + PlayerPrefs.GetInt("RecordLevel" + i.ToString()) , "levelPar" );
						}
					}
					
					if( i >= 5 && i < 10)
					{				
						GUI.DrawTexture ( new Rect( 185 + ( (i - 5) *150) , 304  , 100 , 100 ) , levelEmpty );
					
						if(PlayerPrefs.GetInt("Level") > i)
						{
						GUI.Label( new Rect( 185 + ( (i - 5) * 150) , 290  , 100 , 100 ) , (i + 1).ToString() );
						GUI.Label( new Rect( 185 + ( (i - 5) * 150) , 313  , 100 , 100 ) , "PAR : " + holes[i+1] , "levelPar" );
						if(PlayerPrefs.HasKey("RecordLevel" + i.ToString()))
						GUI.Label( new Rect( 185 + ( (i - 5) * 150) , 330  , 100 , 100 ) , "BEST : " + PlayerPrefs.GetInt("RecordLevel" + i.ToString()) , "levelPar" );
						}
					}
					
					if(  i >= 10 && i < 15)
					{				
						GUI.DrawTexture ( new Rect( 185 + ( (i - 10) *150)  , 424  , 100 , 100 ) , levelEmpty );
						
						if(PlayerPrefs.GetInt("Level") > i)
						{	
						GUI.Label( new Rect( 185 + ( (i - 10) * 150),  410  , 100 , 100 ) , (i + 1).ToString()  );
						GUI.Label( new Rect( 185 + ( (i - 10) * 150),  433  , 100 , 100 ) , "PAR : " + holes[i+1] , "levelPar" );
						if(PlayerPrefs.HasKey("RecordLevel" + i.ToString()))
						GUI.Label( new Rect( 185 + ( (i - 10) * 150),  450  , 100 , 100 ) , "BEST : " + PlayerPrefs.GetInt("RecordLevel" + i.ToString()) , "levelPar" );
						}
					}
					
					if(  i >= 15 && i < 20 )
					{				
						GUI.DrawTexture ( new Rect( 185 + ( (i - 15) *150)  , 544  , 100 , 100 ) , levelEmpty );
						
						if(PlayerPrefs.GetInt("Level") > i)
						{
						GUI.Label( new Rect( 185 + ( (i - 15) * 150 ) , 530  , 100 , 100 ) , (i + 1).ToString()  );
						GUI.Label( new Rect( 185 + ( (i-15) * 150 ) , 553  , 100 , 100 ) , "PAR : " + holes[i+1] , "levelPar" );
						if(PlayerPrefs.HasKey("RecordLevel" + i.ToString()))
						GUI.Label( new Rect( 185 + ( (i - 15) * 150 ) , 570  , 100 , 100 ) , "BEST : " + PlayerPrefs.GetInt("RecordLevel" + i.ToString()) , "levelPar" );
						}
					}
				}
			}
			
			hit = true;
			// The click test runs on any pass with a left-click this frame, whatever the hit flag
			// holds.
			if( Input.GetMouseButtonDown( 0 ))
			{
				for( var i = 0; i < 20; i ++)
				{
					// i / 5 is integer division, so Ceil leaves it unchanged. lineIndex is the row
					// 0..3, and because lineIndex < 5, elementIndex is the column. For i = 7: row
					// 1, column 2, hit rect at (455, 304).
					var lineIndex = (int)Mathf.Ceil( i / 5 ) ;
					var elementIndex = i - ( 5 * ( lineIndex % 5 ));
						
						// Locked tiles ignore clicks; only levels with Level > i load.
						if( new Rect( 155 + ( elementIndex * 150) , 184 + (120 * lineIndex) , 100 , 100  ).Contains( Event.current.mousePosition))
							if(PlayerPrefs.GetInt("Level") > i)
							{
								curentHole = i + 1;
								// Loads the scene whose build index is the hole number. With
								// levelLoaded false the HUD stays hidden, and the loading image
								// shows while showLoadingScreen is true.
								Application.LoadLevel( curentHole );
								showLoadingScreen = true;
							levelLoaded = false;
								menu = gameMenu;
							}
				}
			}
        }
		
		// Reached after the last hole's finish button and shown over the win image in scene 0. Its
		// main menu button clears winGame and all score state.
		if( menu == scoreMenu )
        {
			GUI.DrawTexture ( new Rect( 385 , 234 , 262 , 102  ) , totalScoreTex );
			GUI.Label( new Rect( 480 , 297 , 60 , 30 )  , ""+ totalGameScore,"gametotal" );
			
            if( GUI.Button( new Rect( 384 , 360 , 256, 96 ) , "" , "mainmenu") )
            {
            	winGame = false;
			Application.LoadLevel( 0 );
				Screen.lockCursor = false;
				Screen.showCursor = true;
				menu = mainMenu;
				isInHole = false;
				curentHole = 1;
				noOfHits = 0;
				holeTotalScore = 0;
				totalGameScore = 0;

				
			}
			
        	if( GUI.Button( new Rect( 130 , 490 , 357  , 134 ) , AppStore , "restartbutton"  ) )
				if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXWebPlayer )
					Application.OpenURL( appStore );	
				
			if( GUI.Button( new Rect( 540 , 490 , 357  , 134 ) , PlayStore , "restartbutton"  ) )
				if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXWebPlayer )
					Application.OpenURL( playStore );	

		}
		
		// In-game HUD, drawn only while playing, outside the summary, and once levelLoaded is
		// true.
		if( menu == gameMenu && !isInHole && levelLoaded)
        {
			// The pause screen disables ballControl on every pass, so this is where the ball gets
			// it back after resume.
			if( GameObject.Find( "ball(Clone)" ) && !GameObject.Find( "ball(Clone)" ).GetComponent<ballControl>().enabled )
				GameObject.Find( "ball(Clone)" ).GetComponent<ballControl>().enabled = true;
        	
			
			// hudOffsetY raises the HUD from the bottom of the 768-unit virtual height.
			GUI.DrawTexture ( new Rect( 0 , 698 - hudOffsetY , 134 , 70  ) , parHits );
			GUI.DrawTexture ( new Rect( 890 , 698 - hudOffsetY  , 134 , 70   ) , holeTotal );
			
			GUI.Label( new Rect( 85 , 700 - hudOffsetY , 40 , 30 )  , ""+ holes[curentHole],"score" );
			GUI.Label( new Rect( 85 , 731 - hudOffsetY , 40 , 30 )  , ""+ noOfHits ,"score" );
			GUI.Label( new Rect( 898 , 700 - hudOffsetY , 40 , 30 ) , ""+ curentHole ,"score" );
			// Shown relative to par, so it can be negative.
			GUI.Label( new Rect( 898 , 731 - hudOffsetY , 40 , 30 ) , ""+ holeTotalScore ,"score" );

			if( Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				if( GUI.Button( new Rect(487 , 30 , 50 , 50 )  , "" , "pausemenu" ) )
					menu = pauseMenu;
			}
			else
			{	
				// On desktop, Escape also pauses here; see Update for Escape on release.
				if( GUI.Button( new Rect( 487 , 30 , 50 , 50 ) , "Press ESC to pause" , "pauseText"   )   )
					menu = pauseMenu;
				
				if( Input.GetKeyDown(KeyCode.Escape) )
					menu = pauseMenu;
			}
		}
		
		
		
		// Every pass requires scene objects named CamControl(Clone) and ball(Clone); camera
		// turning and ball control stay off while paused.
		if( menu == pauseMenu )
		{
			
			Screen.lockCursor = false;
			Screen.showCursor = true;
			
			if( !musicIsMuted )
			{
				if( GUI.Button(  new Rect( 487 , 25 , 50 , 50 ) , "" , "mute") )
				{
					musicIsMuted = true;
					gameObject.audio.volume = 0;
				}
			}
			else
			{
				if( GUI.Button(  new Rect( 487 , 25 , 50 , 50 ) , "" , "unmute") )
				{
					musicIsMuted = false;
					gameObject.audio.volume = 0.25f;
				}
			}
			
			
			GameObject.Find( "CamControl(Clone)" ).GetComponent<camPivot>().canTurnCamera = false;
			GameObject.Find( "ball(Clone)" ).GetComponent<ballControl>().enabled = false;
			
			// Restores camera turning; the ball is re-enabled by the in-game branch on its next
			// pass.
			if( GUI.Button( new Rect( 437 , 100 , 150 , 75 ) , "" , "resume") )
			{
				Time.timeScale = 1;
				menu = gameMenu;
				GameObject.Find( "CamControl(Clone)" ).GetComponent<camPivot>().canTurnCamera = true;
			}
			// Reloads the current scene with strokes cleared; hole number and score arrays are
			// kept.
			if( GUI.Button( new Rect( 437 , 200 , 150 , 75 ) , "" , "restartbutton") )
			{
				Time.timeScale = 1;
				menu = gameMenu;
				noOfHits = 0;
				Application.LoadLevel(Application.loadedLevel);
				GameObject.Find( "CamControl(Clone)" ).GetComponent<camPivot>().canTurnCamera = true;
				GameObject.Find( "ball(Clone)" ).GetComponent<ballControl>().enabled = true;
			}
			// Sets curentHole to 0, so Update reads holes[0] until a level is picked.
			if( GUI.Button( new Rect( 437 , 300 , 150 , 75 ) , "" , "mainmenu") )
			{
				Time.timeScale = 1;
				menu = mainMenu;
				Application.LoadLevel(0);
				curentHole = 0;
				GameObject.Find( "CamControl(Clone)" ).GetComponent<camPivot>().canTurnCamera = true;
				GameObject.Find( "ball(Clone)" ).GetComponent<ballControl>().enabled = true;
			}
			
			// Opens the walkthrough link through browser JavaScript, only on the same two
			// platforms.
			if( GUI.Button( new Rect( 437 , 400 , 150 , 75 ) , "" , "walkthrough") )
				if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXWebPlayer )
					Application.ExternalEval("window.open('" + walkthrough + "', 'open_window');"); 
				
			
			if( GUI.Button( new Rect( 130 , 490 , 357  , 134 ) , AppStore , "restartbutton"  ) )
				if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXWebPlayer )
					Application.OpenURL( appStore );	
				
			if( GUI.Button( new Rect( 540 , 490 , 357  , 134 ) , PlayStore , "restartbutton"  ) )
				if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXWebPlayer )
					Application.OpenURL( playStore );	
		
		}
		
		
		if( isInHole == true )
		{
			Screen.lockCursor = false;
			Screen.showCursor = true;
			
		}

		// The summary runs on every GUI pass while the hole is finished, so the PlayerPrefs writes
		// repeat but settle on the same values.
		if( isInHole == true  && menu == gameMenu)
		{
			// Level becomes at least curentHole + 1; finishing hole 3 opens tiles 0 to 3 in level
			// select.
			if(PlayerPrefs.GetInt("Level") < curentHole + 1)
				PlayerPrefs.SetInt("Level",curentHole + 1);

			
			// The best-score key is 0-based, so hole 3 uses RecordLevel2, matching the grid. It is
			// written when absent or when this hole took fewer hits.
			if(!(PlayerPrefs.HasKey("RecordLevel"+ (curentHole - 1).ToString())))
				PlayerPrefs.SetInt("RecordLevel" + (curentHole - 1).ToString(),holesHits[curentHole]);
			else if(PlayerPrefs.GetInt("RecordLevel" + (curentHole - 1).ToString()) > holesHits[curentHole] )
				PlayerPrefs.SetInt("RecordLevel" + (curentHole - 1).ToString(),holesHits[curentHole]);
				

			// Reset and re-summed each pass so repeated passes don't pile up. After hole 2,
			// holesTotal[1] = 1 and holesTotal[2] = -1 give 0.
			totalGameScore = 0;
		
			GUI.DrawTexture ( new Rect( 370 - finishScreenXOffset , 109 , 300 , 350  ) , scoreMenuTexture );
			GUI.Label( new Rect( 500 - finishScreenXOffset , 150 , 30 , 30 )  , "SCORE", "par" );
			GUI.Label( new Rect( 500 - finishScreenXOffset , 260 , 30 , 30 )  , "PAR : " + holes[curentHole] , "par" );
			GUI.Label( new Rect( 500 - finishScreenXOffset , 380 , 30 , 30 )  , "HITS : " + holesHits[curentHole], "hits" );
				
			if( GUI.Button( new Rect( 520 , 150 , 357  , 134 ) , AppStore , "restartbutton"  ) )
				if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXWebPlayer )
					Application.OpenURL( appStore );	
				
			if( GUI.Button( new Rect( 520 , 300 , 357  , 134 ) , PlayStore , "restartbutton"  ) )
				if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXWebPlayer )
					Application.OpenURL( playStore );	
		
			
			for(int i = 1; i <= curentHole; i++)
				totalGameScore += holesTotal[i];
		
		
			// Holes before the last offer main menu or next hole.
			if( curentHole < noOfHoles)
			{
				if( GUI.Button( new Rect( 130 , 500 , 256, 96 ) , "" , "mainmenu") )
				{
					Application.LoadLevel( 0 );
					Screen.lockCursor = false;
					Screen.showCursor = true;
					menu = mainMenu;
					isInHole = false;
					curentHole = 1;
					noOfHits = 0;
					holeTotalScore = 0;
					totalGameScore = 0;
					
				}
				
				// Loads scene curentHole + 1 and locks the cursor for play; the inner check
				// repeats the outer one.
				if( GUI.Button( new Rect( 690 , 500 , 256 , 98 ) , "" , "nexthole") )
				{
					if( curentHole < noOfHoles)
					{
						curentHole++;
					}
					Screen.lockCursor = true;
					Screen.showCursor = false;
					Application.LoadLevel( curentHole );
					isInHole = false;
					noOfHits = 0;
					holeTotalScore = 0;
				}
			}
			
			// On the last hole only the finish button is shown.
			if( curentHole == noOfHoles)
			{
				if( GUI.Button( new Rect( 384 , 500 , 256, 96 ) , "" , "finish") )
				{	
					//postscore
				FOG.API.SubmitScore ( totalGameScore, null);
					winGame = true;
					menu = scoreMenu;
					noOfHits = 0;
					holeTotalScore = 0;
					Application.LoadLevel( 0 );
					Screen.lockCursor = false;
					Screen.showCursor = true;
					curentHole = 1;

					
				}
			}
		
		
		}
    }

    public void Update()
    {
		
		if( ( !GameObject.Find("arrowL(Clone)") || !GameObject.Find("arrowR(Clone)") )  && Application.loadedLevel >= 1)
		{
			
			
		}
		else
		{
			if(Application.loadedLevel >= 1)
					Debug.Log(Application.loadedLevel);
		}
			
		
       
        // Runs every frame, even in menus; 5 hits on a par 3 gives 2.
        holeTotalScore = noOfHits - holes[curentHole];
        // While the hole is finished, the arrays follow the current counts for the summary to
        // read.
        if( isInHole == true )
        {
            holesTotal[curentHole] = holeTotalScore;
            holesHits[curentHole] = noOfHits;
        }
        
        // Quits on Escape release unless paused. In play, the key-down frame has already set
        // pauseMenu before the release, so Escape pauses there and quits from the menus.
        if(Input.GetKeyUp(KeyCode.Escape) && menu != pauseMenu)
            Application.Quit();
	
    }
    
    /// <summary>
    /// levelPack sets levelUnlock to 1, reset sets it to 0, and any other message is ignored.
    /// PlayerPrefs contentUnlocked is not written, so Awake reloads the stored value on the next
    /// start.
    /// </summary>
    public void unlockContent(string message)
    {
        switch (message)
        {
            case "levelPack":
                Debug.Log("UnlockLevels");
                levelUnlock = 1;
            break;
            case "reset":
                levelUnlock = 0;
            break;
            

        }
    }
}
