/*
 * Runs the game's menus and run flow in one scene by switching which canvases and scene objects
 * are active as the player moves between the title, character select, settings, missions, level
 * mode and game-over screens. A run begins in Estado, which fades the screen, hides the menus,
 * shows the HUD and sets the static Jugando flag; Update adds up play time only while that flag is
 * set, and Dead turns the total into achievements. Static counters survive scene reloads and
 * decide when an interstitial ad plays (contadorAds) and when the rating prompt opens (Rates).
 * After a death, the player can continue by paying coins in ContiCoin or by finishing a rewarded
 * ad. Sound and shadow choices are saved in PlayerPrefs and applied again by LoadShadow during
 * Awake.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using StuckPixel;
using UnityEngine.Advertisements;
/// <summary>
/// One instance is expected in the scene; GetInstance finds it on first use and caches it in the
/// static field.
/// </summary>
public class GestorLandia : MonoBehaviour
{
	/// Constantes ///

	
	private int Rateado;
	/// <summary>
	/// contadorReset refills the shared ad counter, and contadorRates the rate prompt counter; it also
	/// caps the frame rate in Awake.
	/// </summary>
	private const int contadorReset = 15;
	private const int contadorRates = 30;
	/// <summary>
	/// Static, so it outlives a scene reload; Unity's overloaded null check treats a destroyed
	/// object as null, so GetInstance searches again after Reset.
	/// </summary>
	private static GestorLandia instance;
	
	/// <summary>
	/// Counts down once for each level restart or mission entry and is refilled at zero, so an ad
	/// is tried on every 15th call: from 15, the 15th GoDale brings it to 0, shows the ad and sets
	/// it back to 15.
	/// </summary>
	public static int contadorAds = contadorReset;
	/// <summary>
	/// Start lowers this once per scene load, and the prompt opens when it reaches 1 while Rateado
	/// is 0. Starting at 30, that happens on the 29th load, and the counter then goes back to 30.
	/// </summary>
	public static int Rates = contadorRates;



	
	[Space(2)]
	[Header("Menus")]
	public GameObject CRates;
	public GameObject CCompraS;
	public GameObject CHud;
	public GameObject CHudLv;
	public GameObject FondoComra;
	public GameObject CPlay;
	public GameObject CGO;
	public GameObject CSettings;
	public GameObject CLevel;
	public GameObject Controles;
	public GameObject RCompras;
	public GameObject Rvives;
	public GameObject CDeadLv;
	public GameObject ClvEnd;


	[Space(2)]
	[Header("Mision")]

	[Space(2)]
	public GameObject CamMision;
	public GameObject MisionBox;
	public GameObject AComprar;
	public GameObject BoxSelec;
	public GameObject MisionBoton;
	public GameObject InsaneBoton;
	public GameObject ImagNoPlay;
	public Text aviso;
	public GameObject bShooy;
	public GameObject backShoot;
	public GameObject StartMision;
	
	
	public GameObject CMision;
	public GameObject CQuest;
	public GameObject GestorQuest;
	public GameObject MaquinaMision;
	public GameObject Avisador;
	public GameObject AvisadorQuest;
	public GameObject LuzQuest;
	
	
	public GameObject toEvery;
	public GameObject toRecord;
	public GameObject everCam;
	public GameObject Aplay;
	public GameObject title;
	public Image sound,shadow;
	

	public GameObject ImagenFade;
	private Image aFadear;

	// Pausa //
	public GameObject ImagenPausa;
	public GameObject ImagenPausaB;
	private Image SuPausa;
	public Text siPAusa;
	private bool pausado;
	
	/// <summary>
	/// Stays true while a run is live; Update counts play time only while it is set.
	/// </summary>
	public static bool Jugando;
	public static bool Questando;


	//Referencias a Scripts menores//
	public GameObject LaCamara;
	private CameraSmoothFollow Seguimiento;
	public GameObject CamaSelec;
	public GameObject SwipeAnim;
	public GameObject CuboPlayer;
	public GameObject MasterSelec;


	private Light suLuz;
	private CambioMiClima suClima;

	private float timejugado;


	public GameObject InstaNorm,InstaLv;
	/// <summary>
	/// True in level mode and false in mission or insane runs; set by realDale, HandleShowResult,
	/// EmpezamosMision and CheckAvai.
	/// </summary>
	public static bool leveando;
	/// <summary>
	/// Taken in Awake so that realDale can put the level object and the camera back where the scene
	/// began.
	/// </summary>
	private Vector3 posInstaLv,posCamera;
	/// <summary>
	/// Colour parts are written on the 0–255 scale and divided by 255 into Unity's 0–1 range;
	/// PlaSelec applies them.
	/// </summary>
	private readonly Color LuzDia = new Color(255f/255f,244f/255f,214f/255f,255f/255f);
	private readonly Color Ambdia = new Color(128f/255f,223f/255f,255f/255f,255f/255f);
	public GameObject InstaDeco,InstaDos,InstaTre;
	public GameObject Fondo1,Fondo2,Suelo1,Suelo2;


	public GameObject ShoCredi;

	
	
	/// Varibles del sistema de recompensas///
	///
	
	//Continues

	public static int shareveces = 0;
	/// <summary>
	/// Static total of ad-rewarded actions across scene loads, sent with the analytics events.
	/// </summary>
	public static int comproAds=0;
	public GameObject Contiad;
	/// <summary>
	/// Set to 1 when a run starts; each coin or ad continue adds 1, and at 2 the continue options
	/// are gone.
	/// </summary>
	private int Continues;
	/// <summary>
	/// Coin price of a continue; Start sets it to 100 and ContiCoin doubles it after each purchase.
	/// </summary>
	private int Costo;
	public Text context;
	public Image imgConti;
	public Sprite imgrestart;
	
	/// <summary>
	/// Once set, FirstDead hides the watch-ad revive button Cami for the rest of this scene.
	/// </summary>
	private bool visualo;
	public GameObject Cami;
	/// <summary>
	/// The light colour captured in Start, which aEscena puts back after PlaSelec switches to
	/// daylight.
	/// </summary>
	private Color elActual;
	
	
	
	
	private Texture2D shareTexture;
	/// <summary>
	/// Set only when a record run starts in CheckAvai; Dead then stops the recording and opens
	/// sharing.
	/// </summary>
	private bool grabame;
	private int SuperBest;

	private int LvActivo;
	/// <summary>
	/// Set by Misiones, Empezamos and Grabala before they call CheckAvai, and read only in the
	/// message shown when mode 3 is locked.
	/// </summary>
	private int require;


	//Funciones Basicas



	public static GestorLandia GetInstance(){
		// Also true after a reload has destroyed the cached object, so the lookup runs again.
		if(instance==null){
			instance = FindObjectOfType<GestorLandia>() ;
		}
		
		return instance;
	}
	/// <summary>
	/// aFadear must be cached before ResetLv runs, because ResetLv starts Fundido, which fades
	/// through that image.
	/// </summary>
	void Awake(){
		ImagenFade.SetActive(true);
		aFadear = ImagenFade.GetComponent<Image>();
		aFadear.CrossFadeAlpha(1f,2f,true);

		ResetLv();
		ImagNoPlay.SetActive(false);
		Contiad.SetActive(true);

		posInstaLv = InstaLv.transform.position;
		posCamera = LaCamara.transform.position;

		CHudLv.SetActive(false);
		ClvEnd.SetActive(false);
		CDeadLv.SetActive(false);
		InstaLv.SetActive(false);
		Rateado = PlayerPrefs.GetInt("Rateado");

		CRates.SetActive(false);
		everCam.SetActive(false);
		BoxSelec.SetActive(false);
		grabame=false;
		LuzQuest.SetActive(false);
		MisionBox.SetActive(false);
		
		CMision.SetActive(false);
		CQuest.SetActive(false);
		CLevel.SetActive(false);
		GestorQuest.SetActive(false);

		// Limits the frame rate to the value of contadorRates, which is 30.
		Application.targetFrameRate = contadorRates;
		// Stops the device screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Needs an object named "Luces" that carries both a Light and a CambioMiClima.
		suLuz = GameObject.Find("Luces").GetComponent<Light>();
		suClima = GameObject.Find("Luces").GetComponent<CambioMiClima>();
		RCompras.SetActive(false);

	    // Time scale is set back to normal here because Pause may have left it at 0 before Reset
	    // reloaded the scene.
	    Time.timeScale = 1f;


		
		StartCoroutine(Fundido());
		SwipeAnim.SetActive(false);
		CamaSelec.SetActive(false);
		CuboPlayer.SetActive(false);
		MasterSelec.SetActive(false);
		CCompraS.SetActive(false);
		Rvives.SetActive(false);
		Jugando = false;
		Seguimiento = LaCamara.GetComponent<CameraSmoothFollow>();

		//Pausa Game

		pausado = false;
		ImagenPausa.SetActive(false);
		siPAusa.enabled = false;
		SuPausa = ImagenPausa.GetComponent<Image>();
		// Makes the pause overlay half transparent.
		Color color = SuPausa.color;
		color.a = 0.5f;
		SuPausa.color = color;
		// Runs after the sound and shadow icons can be recoloured, so saved settings show at once.
		LoadShadow();
	}

	

	/// Callbacks de ads

	public void CloShoy(){
		backShoot.SetActive(false);
	}


	public void ShowShoty(){
		backShoot.SetActive(true);
	}

	public void GotoShoty(){
		
		// The first call grants 200 coins and stores 1 under this key, so later calls only open
		// the store page.
		int contador = PlayerPrefs.GetInt("Shoteado");
		if(contador==0){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.ZenlaVan.ShootyHeroes");
			Monedero.m_cmonedas+=200;
			PlayerPrefs.SetInt("Shoteado",1);
		}else{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.ZenlaVan.ShootyHeroes");
		}
	}

	
	/// <summary>
	/// Everyplay reports whether recording is available; metadata is set only when it is.
	/// </summary>
	public void OnReadyForRecording(bool enabled){

		if(enabled)
			SetUpRecording();
	}

	void OnDestroy(){
		// Start subscribes at every scene load, so the handler goes with the scene.
		Everyplay.ReadyForRecording -= OnReadyForRecording;
	}
	
	public void ShowCrediW(){
		if(ShoCredi.activeSelf){
			ShoCredi.SetActive(false);
			
		}else{
			ShoCredi.SetActive(true);
		}
	}




	/// <summary>
	/// Continues and Costo go back to 1 and 100 on every scene load, so each restart resets the
	/// continue price.
	/// </summary>
	void Start ()
	{
		backShoot.SetActive(false);
		MaquinaMision.SetActive(false);
			visualo = false;
			Costo = 100;
			context.text= Language.Get("SAVE") + Costo.ToString();
			Continues = 1;
			Controles.SetActive(false);
			CSettings.SetActive(false);

		elActual = suLuz.color;


		
		StartCoroutine(Fundido());
		Seguimiento.enabled=false;
		CPlay.SetActive(true);
		CHud.SetActive(false);
		CGO.SetActive(false);
		CCompraS.SetActive(false);
		CamaSelec.SetActive(false);
		title.SetActive(true);

		// Subscribed on every load; OnDestroy removes it, so handlers don't pile up across
		// reloads.
		Everyplay.ReadyForRecording +=  OnReadyForRecording;
		Rates--;

		if(Rates==1 && Rateado==0){
			CRates.SetActive(true);
			ResetContRate();
		}
			
		
	}
	
	
	
	/// <summary>
	/// Tags the recording as level 1 named "Quest", with a score read from PlayerPrefs.
	/// </summary>
	void SetUpRecording(){
		
		SuperBest = PlayerPrefs.GetInt("Maricas");
		Everyplay.SetMetadata("level", 1);
		Everyplay.SetMetadata("level_name", "Quest");
		Everyplay.SetMetadata("score", SuperBest);
	}





	/// <summary>
	/// Switches from any menu to the in-run HUD. Callers that need a different HUD, such as
	/// realDale, change it after this call.
	/// </summary>
	public void Estado(bool estatus){

		StartCoroutine(Fundido());


		AComprar.SetActive(false);
		Aplay.SetActive(false);
		title.SetActive(false);
		BoxSelec.SetActive(false);
		Jugando = true;
		CPlay.SetActive(false);
		CHud.SetActive(true);
		CGO.SetActive(false);
		CamMision.SetActive(false);
		MisionBox.SetActive(false);
		StartMision.SetActive(false);
		MisionBoton.SetActive(false);
		CLevel.SetActive(false);
		bShooy.SetActive(false);
		backShoot.SetActive(false);
	}
	
	/// <summary>
	/// Record mode, which CheckAvai unlocks only when the stored level LvApto is at least 35.
	/// </summary>
	public void Grabala(){
		require = 35;
		CheckAvai(3);
	}

	public void LevelMenu(){
		ClvEnd.SetActive(false);
		CDeadLv.SetActive(false);
		CLevel.SetActive(true);
		AComprar.SetActive(false);
		title.SetActive(false);
		CPlay.SetActive(false);
		CHud.SetActive(false);
		CGO.SetActive(false);

	}
	
	
	public void Compras(){
		RCompras.SetActive(true);
	}
	
	public void CRCompras(){
		RCompras.SetActive(false);
		FondoComra.SetActive(false);
	}
	
	
	
	/// <summary>
	/// One full cycle lasts about 1.65 s: 0.5 s to black, held until 0.65 s, then 1 s back to
	/// clear.
	/// </summary>
	IEnumerator Fundido()
	{
		ImagenFade.SetActive(true);
		aFadear.enabled = true;
	   
		// 0.5 segundos para pasar a opaco
		aFadear.CrossFadeAlpha(1f, 0.5f, false);
	   
		// dejar en negro un parpadeo
		yield return new WaitForSeconds(0.65f);
	   
		// 1 segundo para pasar a transparente
		aFadear.CrossFadeAlpha(0f, 1f, false);	
	   
		yield return null;
	}
	
	public void ajustes(){
		Jugando = false;
		
		CGO.SetActive(false);
		CPlay.SetActive(false);
		CSettings.SetActive(true);
		Controles.SetActive(false);
	}



	/// <summary>
	/// The capture runs as a coroutine; the static share count is sent at once, before the capture
	/// finishes.
	/// </summary>
	public void Share (){
		StartCoroutine(Capturador());
		shareveces++;
		
		Dictionary <string, object> parameters = new Dictionary <string, object>();
		parameters.Add("Shareveces", shareveces);
		// Send custom event
		Analytics.CustomEvent("Share", parameters);
	}

	public void ShowAviso(){
		Avisador.SetActive(true);
		StartCoroutine(Disabler(3f ,Avisador));
	}

	public void ShowAvisoQuest(){
		AvisadorQuest.SetActive(true);
		StartCoroutine(Disabler(3f ,Avisador));
	}


	/// <summary>
	/// Besides the object passed in, this always hides AvisadorQuest as well.
	/// </summary>
	IEnumerator Disabler(float tiempo,GameObject matar){
				yield return new WaitForSeconds(tiempo);
				matar.SetActive(false);
				AvisadorQuest.SetActive(false);
	}
	
	private IEnumerator Capturador()
	{
		

		
		// Waits for the end of the frame so that ReadPixels copies a fully rendered screen.
		yield return new WaitForEndOfFrame();
		
		
		
		var shareTexture = new Texture2D(Screen.width, Screen.height);
		shareTexture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
		shareTexture.Apply();
		StuckPixel.SPAndroidShare.ShareScreenshot("I'm the BEST", "You won't beat me", false);
	}
	
	/// <summary>
	/// A stored 1 means muted, which is how LoadShadow reads it. Only a volume of exactly 1 counts
	/// as unmuted here.
	/// </summary>
	public void ToGleSound(){
		
		if( AudioListener.volume == 1 ){
			
			PlayerPrefs.SetInt( "Sound", 1 );
			sound.color = Color.grey;
			AudioListener.volume=0f;
			
		}else{
			
			PlayerPrefs.SetInt( "Sound", 0 );
			AudioListener.volume=1f;
			sound.color=Color.white;
		}
	}
	
	public void ToGleShadow(){
		
		int valSombra = PlayerPrefs.GetInt( "Sombras");
		
		// As LoadShadow reads it, a stored 1 means shadows off: they turn on at distance 40 and 0 is
		// stored. Any other value turns them off and stores 1.
		if( valSombra == 1 ){
			
			//ON
			QualitySettings.shadowDistance = 40f;
			PlayerPrefs.SetInt( "Sombras", 0);
			shadow.color=Color.white;
			
		}else{
			

			shadow.color = Color.grey;
			
			//OFF
			QualitySettings.shadowDistance = 0f;
			PlayerPrefs.SetInt( "Sombras", 1 );
		}
	}
	
	/// <summary>
	/// PlayerPrefs returns 0 for keys that were never saved, so a fresh install starts with sound
	/// on and shadows drawn to distance 40.
	/// </summary>
	public void LoadShadow(){
		
		int valSombra = PlayerPrefs.GetInt( "Sombras");
		int isSound = PlayerPrefs.GetInt( "Sound");
		
		
		if( isSound == 0 ){
	
			AudioListener.volume=1f;
			sound.color=Color.white;
			
		}else{
			AudioListener.volume=0f;
			sound.color=Color.grey;

		}
		
		if( valSombra == 0 ){
			
			//ON
			QualitySettings.shadowDistance = 40f;
			shadow.color=Color.white;
		}else{

			shadow.color = Color.grey;
			//OFF
			QualitySettings.shadowDistance = 0f;
		}
	}

	public static void ResetContRate(){

		Rates = contadorRates;
	}

	public static void ResetCont(){
		
		contadorAds = contadorReset;
	}




	/// <summary>
	/// Mode 1 is mission entry, which may first play an ad.
	/// </summary>
	public void Misiones(){
		require = 20;
		CheckAvai(1);

	}

	/// <summary>
	/// Shows the mission setup view. Both paths in CheckAvai mode 1 reach it, and it adds to
	/// comproAds and sets visualo on every call.
	/// </summary>
	void GoMision(){
		GestorQuest.SetActive(true);
		AComprar.SetActive(false);
		title.SetActive(false);
		LuzQuest.SetActive(true);
		CMision.SetActive(true);
		CamMision.SetActive(true);
		MisionBox.SetActive(true);
		StartMision.SetActive(true);
		CPlay.SetActive(false);
		CHud.SetActive(false);
		CGO.SetActive(false);
		Rvives.SetActive(false);
		comproAds++;
		visualo=true;
		
		Dictionary <string, object> parameters = new Dictionary <string, object>();
		parameters.Add("ComproAds", comproAds);
		// Send custom event
		Analytics.CustomEvent("VeoAnuncioPorQuest", parameters);
	}


	/// <summary>
	/// Mode 2 begins an insane run straight away.
	/// </summary>
	public void Empezamos(){
		require = 30;
		CheckAvai(2);
	}

	/// <summary>
	/// Starts the prepared mission as a run that is not level mode, with the camera follow in
	/// mission mode.
	/// </summary>
	public void EmpezamosMision(){
		MaquinaMision.SetActive(false);
		Estado(false);
		leveando=false;
		Seguimiento.enabled=true;
		Seguimiento.Mision();
		CQuest.SetActive(true);
		LuzQuest.SetActive(false);
	}

	/// <summary>
	/// Restarts level mode. CHud is turned off after Estado turned it on, and CHudLv takes its
	/// place, so this order must stay as it is.
	/// </summary>
	void realDale(){
		Continues = 1;
		suClima.Restart();
		leveando = true;
		Seguimiento.enabled=true;
		InstaLv.SetActive(false);
		InstaLv.transform.position = posInstaLv;
		LaCamara.transform.position = posCamera;
		CDeadLv.SetActive(false);
		Estado(false);
		ClvEnd.SetActive(false);
		InstaNorm.SetActive(false);
		CHud.SetActive(false);
		CHudLv.SetActive(true);
		InstaDeco.SetActive(false);
		InstaDos.SetActive(false);
		Seguimiento.ResLv();

		ResetLv();
	}


	/// <summary>
	/// The level restarts without waiting for the ad; the ad plays only if one is ready when the
	/// counter hits zero.
	/// </summary>
	public void GoDale(){
		contadorAds--;
		if(contadorAds<=0){
			ResetCont();
			if(Advertisement.IsReady()){
				Advertisement.Show();
			}
			realDale();				
		}else{
			realDale();
		} 

	}

	public void GodaleNext(){

		// Stored as a string with "1" as the default. For "4", 5 is saved and logged. A
		// non-numeric stored value makes Convert.ToInt32 throw before GoDale runs.
		string Nivel = PlayerPrefs.GetString("LevelGo", "1");
		int recuentoLv = Convert.ToInt32(Nivel)+1;
		PlayerPrefs.SetString("LevelGo" , recuentoLv.ToString());
		
		GoDale();
		
		Dictionary <string, object> parameters = new Dictionary <string, object>();
		parameters.Add("Nivel", recuentoLv);
		// Send custom event
		Analytics.CustomEvent("NivelCompleto", parameters);
	}

	/// <summary>
	/// Recycles pooled objects through PoolManager, then puts the background, ground and decoration
	/// pieces back at fixed layout positions and shows them.
	/// </summary>
	void ResetLv(){
		ImagenFade.SetActive(true);
		PoolManager.RecicleAll();
		Fondo1.transform.position = new Vector3(2.57f,25.72f,-30.24f);
		Fondo2.transform.position = new Vector3(6.47f,25.30f,-15.88f);
		Suelo1.transform.position = new Vector3(5.65f,22.93f,-15.47f);
		Suelo2.transform.position = new Vector3(5.65f,22.93f,-40.87f);
		InstaDeco.transform.position = new Vector3(-1.14f,26.63f,-41.6f);
		InstaDos.transform.position = new Vector3(0.79f,28.43f,-37.28f);
		InstaTre.transform.position = new Vector3(0.92f,25.63f,-49.01f);


		InstaDeco.SetActive(true);
		InstaDos.SetActive(true);
		Suelo1.SetActive(true);
		Suelo2.SetActive(true);
		Fondo1.SetActive(true);
		Fondo2.SetActive(true);
		InstaLv.SetActive(true);

		StartCoroutine(Fundido());
	}

	public void StartPvp(){
		Estado(false);

	}

	public void ShowEvery(){
		Everyplay.ShowWithPath("/feed/funny-run");
	}
	
	/// <summary>
	/// Continues reaching 2 hides the ad continue button, so a level run offers at most one.
	/// </summary>
	public void LvDead(){
		print ("hago lvdead");

		CPlay.SetActive(false);
		CHud.SetActive(false);
		CDeadLv.SetActive(true);
		if(Continues == 2){
			Contiad.SetActive(false);
		}else{
			Contiad.SetActive(true);
		}
		Jugando = false;
		Rvives.SetActive(false);
	}

	public void LvEnd(){
		ClvEnd.SetActive(true);
		CHud.SetActive(false);
	}
	
	
	public void Dead(){
		
		// Recording runs only in record mode; stopping it here attaches the stored distance as the
		// score before the sharing dialog opens.
		if(grabame){
			Everyplay.StopRecording();
			SuperBest = PlayerPrefs.GetInt("Recorrido");
			
			Everyplay.SetMetadata("level_name", "Solo");
			Everyplay.SetMetadata("score", SuperBest);
			Everyplay.ShowSharingModal();
			everCam.SetActive(false);
		}
		
		
		CPlay.SetActive(false);
		CHud.SetActive(false);
		CGO.SetActive(true);
		Jugando = false;
		Rvives.SetActive(false);
		// Uses the play time Update has added up since this scene loaded.
		Logros();//sube los pasos
	}
	
	
	/// <summary>
	/// Opens the revive panel instead of the game-over screen.
	/// </summary>
	public void FirstDead(){
		CHud.SetActive(false);
		Rvives.SetActive(true);

		// The watch-ad button is hidden once an ad has been watched or when the platform has no ad
		// support.
		if(visualo || !Advertisement.isSupported){Cami.SetActive(false);}

		// After the one coin continue, the button label and image switch to restart.
		if(Continues >= 2){
			context.text= Language.Get("RESTART");
			imgConti.sprite = imgrestart;
		}

	}




	
	/// <summary>
	/// Only a finished ad resumes the run; a failed or skipped ad leaves the revive panel open.
	/// </summary>
	public void CamiSet(){
		ShowOptions show = new ShowOptions ();
		show.resultCallback = result =>{
			if(result.Equals(ShowResult.Failed)) {
			}else if(result.Equals(ShowResult.Skipped)){
			}else if(result.Equals(ShowResult.Finished)){
				Rvives.SetActive(false);
				Seguimiento.LesGo();
				comproAds++;
				visualo=true;
				CHud.SetActive(true);
				
				
				Dictionary <string, object> parameters = new Dictionary <string, object>();
				parameters.Add("ComproAds", comproAds);
				// Send custom event
				Analytics.CustomEvent("AnunxVida", parameters);
			}
		};

		Advertisement.Show(null, show);

	}



	public void ContiCoin(){
	
		
		// Continues starts at 1, so only one coin continue is allowed per run, and the coins must
		// cover Costo. For example, 150 coins at cost 100 leave 50 and raise the cost to 200; with
		// exactly 100 coins, 0 are left.
		if(Continues < 2  && Monedero.m_cmonedas >= Costo){
			Rvives.SetActive(false);
			Seguimiento.LesGo();
			context.text= Language.Get("SAVE") + Costo.ToString();
			Monedero.m_cmonedas -= Costo;
			Continues++;
			Costo = Costo*2;
			Jugando = true;
			CHud.SetActive(true);
		}else{
			// Without enough coins, or once the continue is used, the run ends normally.
			Dead();
		}
	}
	
	
	
	
	public void ContiLv(){
	
		
		
		
		// If the rewarded placement isn't ready, nothing happens and the death panel stays open.
		if(Advertisement.IsReady("rewardedVideo")){
			ShowOptions options = new ShowOptions {
				resultCallback = HandleShowResult,
			};
			Advertisement.Show("rewardedVideo", options);
		}
	}

	private void HandleShowResult (ShowResult result){
		switch (result)
		{
		case ShowResult.Finished:
			CDeadLv.SetActive(false);
			Seguimiento.LesGoLv();
			comproAds++;
			// This brings Continues to 2, so the next LvDead hides the ad continue.
			Continues++;
			Jugando = true;
			visualo=true;
			leveando=true;
			Seguimiento.enabled=true;
			CHudLv.SetActive(true);
			
			
			
			Dictionary <string, object> parameters = new Dictionary <string, object>();
			parameters.Add("ComproAds", comproAds);
			// Send custom event
			Analytics.CustomEvent("AnunxVida", parameters);
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}





	/// <summary>
	/// Swaps the main camera for the selection camera and applies the daylight colours; aEscena
	/// swaps back.
	/// </summary>
	public void PlaSelec(){
		BoxSelec.SetActive(true);
		CPlay.SetActive(false);
		SwipeAnim.SetActive(true);
		CamaSelec.SetActive(true);
		CuboPlayer.SetActive(true);
		MasterSelec.SetActive(true);
		suLuz.color = LuzDia;
		Jugando = false;
		RenderSettings.ambientSkyColor = Ambdia;
		Seguimiento.enabled=false;
		CCompraS.SetActive(true);
		
		CHud.SetActive(false);
		SwipeAnim.SetActive(true);
		LaCamara.SetActive(false);
		CamaSelec.SetActive(true);
		  
		
	}
	
	
	
	
	
	public void aEscena(){
		StartCoroutine(Fundido());
		CSettings.SetActive(false);
		CGO.SetActive(false);
		SwipeAnim.SetActive(false);
		CamaSelec.SetActive(false);
		CuboPlayer.SetActive(false);
		MasterSelec.SetActive(false);
		CPlay.SetActive(true);
		AComprar.SetActive(true);
		title.SetActive(true);
		LaCamara.SetActive(true);
		title.SetActive(true);
		CCompraS.SetActive(false);
		SwipeAnim.SetActive(false);
		suLuz.color = elActual;
		
	}
	
	
	
	/// <summary>
	/// Mode 1 enters missions, mode 2 starts an insane run, and mode 3 is record mode. Only mode 3
	/// checks LvApto. With a value of 34, the message "Required Level :\n35 first." shows for 3 s.
	/// With 35 or more, recording starts and Empezamos runs CheckAvai(2), so a record run is an
	/// insane run.
	/// </summary>
	void CheckAvai(int modo){
		LvActivo = PlayerPrefs.GetInt("LvApto");

		
		if(modo==1){
			MisionBoton.SetActive(true);
			MisionBoton.GetComponent<Button>().enabled = true;
			InsaneBoton.GetComponent<Button>().enabled=false;
			toRecord.GetComponent<Button>().enabled=false;
			MaquinaMision.SetActive(true);
			// Mission entry shares the ad counter with GoDale; when the counter is not at zero,
			// GoMision runs at once.
			contadorAds--;
			if(contadorAds<=0){
				ResetCont();
				
				
				ShowOptions show = new ShowOptions ();
				// A failed ad shows the quest notice; a skipped ad leaves the player where they
				// were.
				show.resultCallback = result =>{
					if(result.Equals(ShowResult.Failed)) {
						ShowAvisoQuest();
					}else if(result.Equals(ShowResult.Skipped)){
					}else if(result.Equals(ShowResult.Finished)){
						
						GoMision();
						
						
					} 
				};
				
				Advertisement.Show(null, show);	
			}else{
				GoMision();
				
			}
			
		}
		if(modo==2){

			
			InsaneBoton.SetActive(true);
			InsaneBoton.GetComponent<Button>().enabled=true;
			toRecord.GetComponent<Button>().enabled=false;
			
			leveando=false;
			Seguimiento.enabled=true;
			Estado(false);
			Seguimiento.Insane();
		}
		
		
		if(LvActivo >= 35 && modo ==3){
			toRecord.GetComponent<Button>().enabled=true;
			grabame=true;     
			Everyplay.StartRecording();
			everCam.SetActive(true);
			Empezamos();
		}else if(modo==3){
			ImagNoPlay.SetActive(true);
			toRecord.GetComponent<Button>().enabled=false;
			InsaneBoton.GetComponent<Button>().enabled=false;
			MisionBoton.GetComponent<Button>().enabled=false;
			aviso.text = "Required Level :\n" + require + " first.";
			StartCoroutine(DisablerCh(3f));
		}
		
		
		
		
		
		
	}
	
		/// <summary>
		/// Only the lock image is hidden; the buttons disabled in mode 3 stay disabled.
		/// </summary>
		IEnumerator DisablerCh(float tiempo){
		yield return new WaitForSeconds(tiempo);
		ImagNoPlay.SetActive(false);
			
	}	
	
	/// <summary>
	/// Reloading resets every instance field, while the static counters keep their values.
	/// </summary>
	public void Reset(){
		UnityEngine.SceneManagement.SceneManager.LoadScene ("PlayFast");
	}

	public void Exit(){
		Application.Quit();
	}
		
	/// <summary>
	/// While paused, the WaitForSeconds coroutines and the fade stall, because they run on scaled
	/// time.
	/// </summary>
	public void Pause(){
		pausado = ! pausado;
		if(pausado){
			ImagenPausa.SetActive(true);
			ImagenPausaB.SetActive(true);
			Time.timeScale = 0f;
			siPAusa.enabled = true;
		}else{

			ImagenPausa.SetActive(false);
			ImagenPausaB.SetActive(false);
			Time.timeScale = 1f;
			siPAusa.enabled = false;
		}

	}
	
	/// <summary>
	/// Restores time scale only; the pause flag and overlay stay as they were.
	/// </summary>
	public void Play(){
		
		Time.timeScale = 1f;
	}



	void Update(){

		if(Jugando){
			timejugado += Time.deltaTime;
		}
	}

	/// Sube los logros segun el tiempo jugado
	void Logros(){

		// Thresholds are in seconds. At 45 s only the first achievement unlocks; at 320 s both do.
		// The total resets only when the scene reloads.
		if(timejugado > 30){

			GameManager.Instance.UnlockAchievement( "YOUR_ACHIEVEMENT_ID_1");
		}
		if(timejugado > 300){
			
			GameManager.Instance.UnlockAchievement( "YOUR_ACHIEVEMENT_ID_2");
		}

	}


	
}
