/*
 * Runs the car showroom screen. It keeps the index of the shown car in a fixed list of names,
 * spawns that car's prefab, and refreshes the stat bars, upgrade costs, lock state, wheels and
 * number plate from saved PlayerPrefs values. Start wires up the helper components and reads the
 * saved selection. After that, Update calls setSelectedCarPrefab every frame, and the carUpdated
 * flag makes that a one-shot rebuild, so next, previous, buy and sell only clear the flag and call
 * it. Coins, the selected car, and each car's plate, colour and wheel choices live in PlayerPrefs,
 * the per-car values keyed by the car's name; scene changes write the target under "LoadLevel" and
 * then load the "Loading" scene, while OnGUI draws invisible buttons for back, play, buy and cash
 * actions.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class CarUpgradeScreen_MyScript : MonoBehaviour {

	public CarUpgradeLevel_SetandGet setterAndGetter;
	public ShowOrHideToastMessage toastMessage_script;
	public CarWheelUpgrade_Methods wheelupgrade_script;
	public CarPaintUpgrade_Methods paintupgrade_script;
	public ConfirmPopUp_Script confirmPopUp_Script;
	public GameObject PopUp_GO;

	public GameObject setandget_obj;
	public Image accleration_bar;
	public Image speed_bar;
	public Image handling_bar;
	public Image brake_bar;
	/// <summary>
	/// World position used when the car prefab is instantiated. setSelectedCarPrefab then parents
	/// the car under car_Obj and zeroes its local position, so the final spot comes from car_Obj.
	/// </summary>
	Vector3 carposition=new Vector3(-0.02099926f,0.007999215f,0.445f);


	public Text accelupgrade_reqcoinstext;
	public Text speedupgrade_reqcoinstext;
	public Text handupgrade_reqcoinstext;
	public Text brakeupgrade_reqcoinstext;

	public Button accelupgrade_button;
	public Button speedupgrade_button;
	public Button handupgrade_button;
	public Button brakeupgrade_button;

	public Text accelupgrade_text;
	public Text speedupgrade_text;
	public Text handupgrade_text;
	public Text brakeupgrade_text;

	public GameObject carsellprice;
	public GameObject lockcar_img;
	public GameObject toastMessage;
	public float barwidth;
	public float barheight;

	public GameObject ramp_neon;
	public Material blue_neon;
	public Material red_neon;

	public GameObject selectedCar_GameObject;
	public Text inputfieldtext;

	public GameObject fnumberPlate;
	public GameObject rnumberPlate;

	public GameObject upgrade_GameObjects;
	public Text carprice;
	public GameObject carprice_obj;
	public GameObject sellprice_obj;
	public GameObject playButton_Obj;

	bool AndroidPlatform=false;
	string androidMode="Google";

	/// <summary>
	/// Master list of car names, indexed by car_index. The names double as PlayerPrefs key prefixes
	/// such as "&lt;name&gt;_wheel". carslist_number, scalefactor_Array and the inspector-filled
	/// carslist_prefabs are read with the same index, so all must keep the same order and length
	/// (15 here).
	/// </summary>
	string[] carslist=new string[]{"Cenzo_CR200","Jeep_Wrangler_Rubicon","Ceptre_ZZ650","Dodge_Ram_Offroad","Mitsubishi_Evolution","Hummer_H1_Alpha","Chevrolet_Corvette_ZR1","BMW_X5","Toyota_GT86","BMW_M6","Range_Rover","Dodge_Viper_ACR","Maserati_Granturismo","Lamborghini_Reventon","Koenigsegg_Agera"};
	/// <summary>
	/// Default plate text for each car, used when no "&lt;name&gt;_number" value has been saved
	/// yet.
	/// </summary>
	string[] carslist_number=new string[]{"CR200","Jeep","ZZ650","Offroad","Evolution","H1","ZR1","X5","GT86","M6","Rover","Viper","Granturi","Reventon","Agera"};
	/// <summary>
	/// Uniform local scale given to freshly spawned wheels in updateCarWheel, one value per car, so
	/// a shared tire prefab fits each body.
	/// </summary>
	float[] scalefactor_Array=new float[]{50.46816f,69.40075f,53.49561f,72.75648f,48.9216f,69.40075f,48.9216f,54.99483f,48.9216f,48.9216f,69.40075f,53.31061f,48.9216f,48.9216f,54.56669f};
	public Material[] carPaintMaterials,carTrimPaintMaterials;
	public GameObject[] carTiersPrefabs;
	public GameObject[] carslist_prefabs;

	/// <summary>
	/// Position of selectedCar in carslist. It keeps its previous value (0 at first) when the saved
	/// name is not found.
	/// </summary>
	public int car_index=0;
	public string selectedCar="";

	public bool showFreeCash=false;
	public bool carpurchased=false;

	public Texture empty_texture;
	public Text totalCoins_Text;
	public GameObject buyCash_GO;
	public Text buyCar_Text;
	public GameObject sellCar_Text;
	public GameObject sellCar_Back;
	public Text freeBike_Text;
	public GameObject freeBike_GO;
	public Vector3 delta=Vector3.zero;
	private Vector3 lastPos=Vector3.zero;

	public GameObject upgradeButtonsObject;
	public GameObject paintButtonsObject;
	public GameObject wheelButtonsObject;
	

	public GameObject updagradeTabButton;
	public GameObject wheelsTabButton;
	public GameObject paintTabButton;
	public Sprite unselected_img;
	public Sprite selected_img;

	public Text UpgradeTab_Text;
	public Text WheelsTab_Text;
	public Text PaintTab_Text;

	public GameObject RateUsPopUp_Android;
	public GameObject RateUsPopUp_IOS;

	/// <summary>
	/// One-shot guard for setSelectedCarPrefab, which Update calls every frame. Setting this to
	/// false is how callers ask for the shown car to be rebuilt on the next call.
	/// </summary>
	public bool carUpdated=false;
	public GameObject car_Obj;

	public Text freeCash_Text;
	public GameObject freecash_Obj;

	public GameObject amazonAd;
	public GameObject InterstitalAd;
	public GameObject unityVideoAd_Android;
	public GameObject iInterstitalAd;
	public GameObject unityVideoAd_IOS;

	/// <summary>
	/// 1 means click sounds play; read from "GameSound" in Awake.
	/// </summary>
	int soundEnabled=1;

	public Button nextButton_GO;
	public Button prevButton_GO;
	/// <summary>
	/// Car name passed to the purchase check as the one owned without buying; chosen in Start from
	/// the package name.
	/// </summary>
	string freeCarName;


	/// <summary>
	/// Reads androidMode before checkAndShowAd runs, because createAndroidAd branches on it. A
	/// targetFrameRate of -1 leaves the frame rate at the platform default.
	/// </summary>
	public virtual void Awake(){

		androidMode=PlayerPrefs.GetString("AndroidMode","Google");
		soundEnabled=PlayerPrefs.GetInt("GameSound", 1);

		checkAndShowAd();

		Application.targetFrameRate = -1;

	}


	/// <summary>
	/// Order matters here: the component lookups must finish before anything touches the toast or
	/// setterAndGetter. carpurchased is still false at this point, so checkAndShowPaintAndWheelsTab
	/// hides the paint and wheel tabs until the first Update rebuilds the car and
	/// checkPurchasedOrNot sets the real value.
	/// </summary>
	public virtual void Start () {

		setGameQualityLevel();

		
		if(Application.platform==RuntimePlatform.Android){
			AndroidPlatform=true;
		}


		// A package name containing "_paid" switches which car counts as free. The "NILL" default
		// never matches, so it picks the else branch.
		if(PlayerPrefs.GetString("PackageName","NILL").Contains("_paid")){
			freeCarName="VW_Golf";
		}
		else{
			freeCarName="Cenzo_CR200";
		}


		// These references are only looked up here, so every later method depends on Start having
		// run.
		wheelupgrade_script=wheelButtonsObject.GetComponent<CarWheelUpgrade_Methods>();
		paintupgrade_script=paintButtonsObject.GetComponent<CarPaintUpgrade_Methods>();
		toastMessage_script=toastMessage.GetComponent<ShowOrHideToastMessage>();
		toastMessage_script.hideMessage();
		confirmPopUp_Script=PopUp_GO.GetComponent<ConfirmPopUp_Script>();
		setterAndGetter=setandget_obj.GetComponent<CarUpgradeLevel_SetandGet>();

		// With no saved selection, this falls back to the first entry of carslist, and setCarIndex
		// then maps the name to car_index.
		selectedCar=PlayerPrefs.GetString("SelectedCar","Cenzo_CR200");
		setCarIndex();
		updateTotalCoinsText();
		checkAndShowRateUsPopUp();
		checkAndShowPaintAndWheelsTab();
		setUpgradeTabTitles();

		setBuyCashAndFreeCashPosition();
		checkAndShowFreeCash();
		setBuyCarPosition();
		setSellCarPosition();
		setBackAndPlayPosition();

	}

	/// <summary>
	/// Maps "GameQuality" to filtering, MSAA sample count and a texture mip limit; any value other
	/// than "Low" or "Medium" takes the last branch. A masterTextureLimit of 3 drops three mip
	/// levels, so textures render at one eighth of their size per side. In the last branch
	/// (int)0.5f is 0, which means full resolution. Every branch needs Camera.main to carry a
	/// BloomOptimized component.
	/// </summary>
	public virtual void setGameQualityLevel(){

		float highQuality=0.5f;

		if(PlayerPrefs.GetString("GameQuality","Low")=="Low"){
			
			QualitySettings.anisotropicFiltering=AnisotropicFiltering.Disable;
			QualitySettings.antiAliasing=0;
			
			QualitySettings.masterTextureLimit=3;
			
			Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled=false;
		}
		else if(PlayerPrefs.GetString("GameQuality","Low")=="Medium"){
			
			QualitySettings.anisotropicFiltering=AnisotropicFiltering.Disable;
			QualitySettings.antiAliasing=4;
			
			QualitySettings.masterTextureLimit=3;
			
			Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled=false;
		}
		else{
			QualitySettings.anisotropicFiltering=AnisotropicFiltering.Enable;
			QualitySettings.antiAliasing=8;
			
			QualitySettings.masterTextureLimit=(int)highQuality;
			
			Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled=false;
		}

	}

	/// <summary>
	/// Ads are created only while the ad flag is on and the played-game count is a multiple of 3;
	/// which prefab is used depends on the platform.
	/// </summary>
	public virtual void checkAndShowAd(){

		// Ads are created every third game (TotalGamesPlayed 0, 3, 6...) and only when "ShowAds"
		// is the string "true".
		if(PlayerPrefs.GetString("ShowAds","true")=="true" && PlayerPrefs.GetInt("TotalGamesPlayed",0)%3==0){

			if(Application.platform==RuntimePlatform.Android){
				createAndroidAd();
			}
			else if(Application.platform==RuntimePlatform.IPhonePlayer){
				createIOSAd();
			}

			// This reset sits inside the branch, so it only happens on a count above 20 that is
			// also a multiple of 3, such as 21 or 24. A count of 22 neither creates an ad nor
			// resets.
			if(PlayerPrefs.GetInt("TotalGamesPlayed",0)>20){
				PlayerPrefs.SetInt("TotalGamesPlayed",0);
			}


		}


	}


	/// <summary>
	/// Below 10 played games the interstitial prefab is spawned at the origin; from 10 on, the
	/// video ad prefab is spawned.
	/// </summary>
	public virtual void createIOSAd(){
		if(PlayerPrefs.GetInt("TotalGamesPlayed",0)<10){
			Instantiate(iInterstitalAd,new Vector3(0,0,0),Quaternion.identity);
		}
		else{
			Instantiate(unityVideoAd_IOS,new Vector3(0,0,0),Quaternion.identity);
		}
	}

	/// <summary>
	/// The interstitial is used only in the default Android mode with fewer than 10 games played;
	/// any other mode, or 10 or more games, gets the video prefab.
	/// </summary>
	public virtual void createAndroidAd(){
		if(androidMode=="Google" && PlayerPrefs.GetInt("TotalGamesPlayed",0)<10){
			Instantiate(InterstitalAd,new Vector3(0,0,0),Quaternion.identity);
		}
		else{
			Instantiate(unityVideoAd_Android,new Vector3(0,0,0),Quaternion.identity);
		}
	}

	/// <summary>
	/// On first run the current time is stored as text, and later runs parse it back to work out
	/// the time since install. 90000 seconds is 25 hours. If TryParse fails, gameInstalledTime
	/// stays at DateTime's default (year 1), so the elapsed time is huge and free cash shows. On
	/// Android in the default mode it shows right away.
	/// </summary>
	public virtual void checkAndShowFreeCash(){

		string gameInstalledDate=PlayerPrefs.GetString("GameInstalledDate","NILL");
		
		
		if(gameInstalledDate=="NILL"){
			
			System.DateTime dateTime=System.DateTime.Now;
			gameInstalledDate=dateTime.ToString();
			PlayerPrefs.SetString("GameInstalledDate",gameInstalledDate);
			
		}
		
		
		System.DateTime gameInstalledTime=new System.DateTime();
		System.DateTime currentTime=System.DateTime.Now;
		
		System.DateTime.TryParse(gameInstalledDate,out gameInstalledTime);
		
		
		System.TimeSpan diff=(currentTime-gameInstalledTime);
		
		long elaspedTime=(long)diff.TotalSeconds;


		if((AndroidPlatform && androidMode=="Google") || elaspedTime>90000 ){
			showFreeCash=true;
			freecash_Obj.SetActive(true);
		}
		
		
		

	}

	public virtual void setBackAndPlayPosition(){
		freeBike_Text.text=getTextByLength(Language.Get("FREE"),12);
	}

	/// <summary>
	/// Returns text unchanged when it is shorter than maxlength. Otherwise it keeps maxlength-1
	/// characters and adds a period, so the result is exactly maxlength long. For example, a
	/// 12-character label with a limit of 9 becomes 8 characters plus "."; a label exactly
	/// maxlength long is also cut.
	/// </summary>
	public virtual string getTextByLength(string text,int maxlength){
		if(text.Length<maxlength){
			return text;
		}
		else{
			return text.Substring(0,maxlength-1)+".";
		}
	}

	public virtual void setSellCarPosition(){
		
		int buttonwidth=Screen.width/6;
		float buttonheight=Screen.height/12;
		
		// Font size scales with screen width: at 1200 pixels wide, 1200*0.012 = 14.4, cast to 14.
		sellCar_Text.GetComponent<GUIText>().fontSize=(int)(Screen.width*0.012f);
		sellCar_Text.GetComponent<GUIText>().text=getTextByLength(Language.Get("SELL_CAR"),12);
		
		
		// The inset is 60% of a sixth of the width by 60% of a twelfth of the height. On 1200x720
		// that is 200 and 60 (integer divisions), giving 120 by 36.
		sellCar_Back.GetComponent<GUITexture>().pixelInset=new Rect(0,
		                                                            0,
		                                                            (0.6f*buttonwidth),(0.6f*buttonheight));
		
		
		
	}

	public virtual void setBuyCarPosition(){
		int buttonwidth=Screen.width/6;
		float buttonheight=Screen.height/12;
		buyCar_Text.text=getTextByLength(Language.Get("BUY_CAR"),12);
	}

	public virtual void setBuyCashAndFreeCashPosition(){
		
		int buttonwidth=Screen.width/6;
		float buttonheight=Screen.height/12;
		
		freeCash_Text.text=getTextByLength(Language.Get("FREE_CASH"),12);
		
	}

	public virtual void setTabTitles(){
		UpgradeTab_Text.text=getTextByLength(Language.Get("UPGRADE"),12);
		WheelsTab_Text.text=getTextByLength(Language.Get("WHEELS"),12);
		PaintTab_Text.text=getTextByLength(Language.Get("PAINT"),12);
	}

	public virtual void setUpgradeTabTitles(){
		accelupgrade_text.text=getTextByLength(Language.Get("ACCELERATION"),9);
		speedupgrade_text.text=getTextByLength(Language.Get("SPEED"),9);
		handupgrade_text.text=getTextByLength(Language.Get("HANDLING"),9);
		brakeupgrade_text.text=getTextByLength(Language.Get("BRAKE"),9);
	}

	/// <summary>
	/// The popup appears only when the game has not been rated ("RateUs" is 0), coins exceed
	/// "RateUsCashRequired", and more than two games have been played. With no saved coins, this
	/// check assumes 10000.
	/// </summary>
	public virtual void checkAndShowRateUsPopUp(){

		if(PlayerPrefs.GetInt("RateUs",0)==0 && PlayerPrefs.GetInt("TotalCoins",10000)> PlayerPrefs.GetInt("RateUsCashRequired",0) && PlayerPrefs.GetInt("TotalGamesPlayed",0)>2){
			
			if(Application.platform==RuntimePlatform.Android){
				Instantiate(RateUsPopUp_Android,Vector3.one,Quaternion.identity);
			}
			else if(Application.platform==RuntimePlatform.IPhonePlayer){
				Instantiate(RateUsPopUp_IOS,Vector3.one,Quaternion.identity);
			}
			
			
		}	

	}

	/// <summary>
	/// Linear search by name; if no name matches, car_index is left unchanged.
	/// </summary>
	public virtual void setCarIndex(){
		for(int i=0;i<carslist.Length;i++){
			if(selectedCar==carslist[i]){
				car_index=i;
				break;
			}
		}
	}

	/// <summary>
	/// Loads the saved plate text for the current car, or its default, into the input field, then
	/// pushes it to both plates.
	/// </summary>
	public virtual void setInputFieldDefaultText(){
		inputfieldtext.text=PlayerPrefs.GetString(carslist[car_index]+"_number",carslist_number[car_index]);
		updateNumberPlateText();
	}

	/// <summary>
	/// Runs only once per carUpdated reset. It destroys the old car only when it is active in the
	/// hierarchy, spawns the prefab for car_index turned 225 degrees about Y, and re-centres it
	/// under car_Obj. checkPurchasedOrNot comes last so it can hide cost texts and panels after the
	/// cost methods have shown them.
	/// </summary>
	public virtual void setSelectedCarPrefab(){
		if(!carUpdated){
			carUpdated=true;
			
			if(selectedCar_GameObject.activeInHierarchy){
				Destroy(selectedCar_GameObject);
			}
			
			selectedCar_GameObject=Instantiate(carslist_prefabs[car_index],carposition,Quaternion.Euler(0,225,0));
			selectedCar_GameObject.transform.SetParent(car_Obj.transform);
			
			selectedCar_GameObject.transform.localPosition=Vector3.zero;
			
			setInputFieldDefaultText();
			
			// Wheel and paint tile unlocking are looked up by car name, not index.
			wheelupgrade_script.checkAndUnlockWheels(carslist[car_index]);
			paintupgrade_script.checkAndUnlockPaint(carslist[car_index]);


			showOrHideNextPrevButton();

			updateCarPropertiesBar();
			updateCoinsRequiredText();
			checkPurchasedOrNot();
		}
	}




	public virtual void updateCoinsRequiredText(){

		
		updateAccelCoinsRequiredText();
		updateSpeedCoinsRequiredText();
		updateHandCoinsRequiredText();
		updateBrakeCoinsRequiredText();
		
	}

	/// <summary>
	/// The getter returns "MAX" for a fully upgraded stat. In that case the whole cost panel (the
	/// text's parent) is hidden and the button disabled; any other string is shown as the cost
	/// as-is. The speed, handling and brake versions below follow the same rule.
	/// </summary>
	public virtual void updateAccelCoinsRequiredText(){
		
		string text=setterAndGetter.getAccelerationUpgradeCoinsRequired(selectedCar);
		
		if(text=="MAX"){
			accelupgrade_reqcoinstext.transform.parent.gameObject.SetActive(false);
			accelupgrade_button.interactable=false;
			
		}
		else{
			accelupgrade_reqcoinstext.transform.parent.gameObject.SetActive(true);
			accelupgrade_button.interactable=true;
			accelupgrade_reqcoinstext.text=text;
		}
		
	}

	public virtual void updateSpeedCoinsRequiredText(){
		
		string text=setterAndGetter.getSpeedUpgradeCoinsRequired(selectedCar);
		
		if(text=="MAX"){
			speedupgrade_reqcoinstext.transform.parent.gameObject.SetActive(false);
			speedupgrade_button.interactable=false;
		}
		else{
			speedupgrade_reqcoinstext.transform.parent.gameObject.SetActive(true);
			speedupgrade_button.interactable=true;
			speedupgrade_reqcoinstext.text=text;
		}
		
	}

	public virtual void updateHandCoinsRequiredText(){
		
		string text=setterAndGetter.getHandlingUpgradeCoinsRequired(selectedCar);
		
		if(text=="MAX"){
			handupgrade_reqcoinstext.transform.parent.gameObject.SetActive(false);
			handupgrade_button.interactable=false;
		}
		else{
			handupgrade_reqcoinstext.transform.parent.gameObject.SetActive(true);
			handupgrade_button.interactable=true;
			handupgrade_reqcoinstext.text=text;
		}
		
	}

	public virtual void updateBrakeCoinsRequiredText(){
		
		string text=setterAndGetter.getBrakeUpgradeCoinsRequired(selectedCar);
		
		if(text=="MAX"){
			brakeupgrade_reqcoinstext.transform.parent.gameObject.SetActive(false);
			brakeupgrade_button.interactable=false;
		}
		else{
			brakeupgrade_reqcoinstext.transform.parent.gameObject.SetActive(true);
			brakeupgrade_button.interactable=true;
			brakeupgrade_reqcoinstext.text=text;
		}
		
	}

	/// <summary>
	/// At 1200 pixels wide, barwidth is 300 (integer division) and barheight is 300/14, about 21.4.
	/// The bars themselves are driven only by fillAmount.
	/// </summary>
	public virtual void updateCarPropertiesBar(){
		barwidth=Screen.width/4;
		barheight=barwidth/14;
		updateAccelBar();
		updateSpeedBar();
		updateHandBar();
		updateBrakeBar();
	}

	public virtual void updateAccelBar(){
		float width=setterAndGetter.getAccelerationBarWidth(selectedCar);
		// The getter's value goes straight into fillAmount, which Unity clamps to the 0 to 1
		// range.
		accleration_bar.fillAmount=width;	
	}

	public virtual void updateSpeedBar(){
		float width=setterAndGetter.getSpeedBarWidth(selectedCar);
		speed_bar.fillAmount=width;
	}

	public virtual void updateHandBar(){
		float width=setterAndGetter.getHandlingBarWidth(selectedCar);
		handling_bar.fillAmount=width;
	}

	public virtual void updateBrakeBar(){
		float width=setterAndGetter.getBrakeBarWidth(selectedCar);
		brake_bar.fillAmount=width;
	}

	public virtual void updateTotalCoinsText(){

		// Concatenating with string.Empty turns the int into text; a missing key shows 0.
		totalCoins_Text.text=string.Empty+PlayerPrefs.GetInt("TotalCoins",0);

	}

	/// <summary>
	/// The popup is always hidden, but tabs switch only for an owned car. Exactly one of the three
	/// button groups becomes active, and its tab gets the selected sprite while the other two get
	/// the unselected one; paintTabClicked and wheelTabClicked mirror this.
	/// </summary>
	public virtual void upgradeTabClicked(){
		playClickSound();
		confirmPopUp_Script.hidePopUp();
		if(carpurchased){
			upgradeButtonsObject.SetActive(true);
			paintButtonsObject.SetActive(false);
			wheelButtonsObject.SetActive(false);
			
			
			Image upgradeImage=updagradeTabButton.GetComponent<Image>();
			upgradeImage.sprite=selected_img;
			Text upgradeText=(Text)updagradeTabButton.GetComponentInChildren(typeof(Text));
			
			Image wheelsImage=wheelsTabButton.GetComponent<Image>();
			wheelsImage.sprite=unselected_img;
			Text wheelsText=(Text)wheelsTabButton.GetComponentInChildren(typeof(Text));
			
			Image paintImage=paintTabButton.GetComponent<Image>();
			paintImage.sprite=unselected_img;
			Text paintText=(Text)paintTabButton.GetComponentInChildren(typeof(Text));
		}
		
	}


	public virtual void paintTabClicked(){
		playClickSound();
		confirmPopUp_Script.hidePopUp();
		if(carpurchased){
			upgradeButtonsObject.SetActive(false);
			paintButtonsObject.SetActive(true);
			wheelButtonsObject.SetActive(false);
			
			
			Image upgradeImage=updagradeTabButton.GetComponent<Image>();
			upgradeImage.sprite=unselected_img;
			Text upgradeText=(Text)updagradeTabButton.GetComponentInChildren(typeof(Text));
			
			Image wheelsImage=wheelsTabButton.GetComponent<Image>();
			wheelsImage.sprite=unselected_img;
			Text wheelsText=(Text)wheelsTabButton.GetComponentInChildren(typeof(Text));
			
			Image paintImage=paintTabButton.GetComponent<Image>();
			paintImage.sprite=selected_img;
			Text paintText=(Text)paintTabButton.GetComponentInChildren(typeof(Text));
		}
		
	}

	public virtual void wheelTabClicked(){
		playClickSound();
		confirmPopUp_Script.hidePopUp();
		if(carpurchased){
			upgradeButtonsObject.SetActive(false);
			paintButtonsObject.SetActive(false);
			wheelButtonsObject.SetActive(true);
			
			
			Image upgradeImage=updagradeTabButton.GetComponent<Image>();
			upgradeImage.sprite=unselected_img;
			Text upgradeText=(Text)updagradeTabButton.GetComponentInChildren(typeof(Text));
			
			Image wheelsImage=wheelsTabButton.GetComponent<Image>();
			wheelsImage.sprite=selected_img;
			Text wheelsText=(Text)wheelsTabButton.GetComponentInChildren(typeof(Text));
			
			Image paintImage=paintTabButton.GetComponent<Image>();
			paintImage.sprite=unselected_img;
			Text paintText=(Text)paintTabButton.GetComponentInChildren(typeof(Text));
		}
		
	}


	/// <summary>
	/// Coroutine, so it must be started with StartCoroutine. It shows the toast, sets the localized
	/// text (cut to 50 characters), and hides it after 1.5 seconds of scaled time.
	/// </summary>
	public virtual IEnumerator showInsufficientCoinsMessage(){
		
		toastMessage_script.showMessage();
		toastMessage.GetComponent<GUIText>().text=getTextByLength(Language.Get("INSUFFICIENT_CASH"),50);
		yield return new WaitForSeconds(1.5f);
		toastMessage_script.hideMessage();
	}

	/// <summary>
	/// Sets no text, so the toast shows whatever text it last held.
	/// </summary>
	public virtual IEnumerator showFullyUpgradedMessage(){
		
		toastMessage_script.showMessage();
		yield return new WaitForSeconds(1.5f);
		toastMessage_script.hideMessage();
	}


	/// <summary>
	/// Stores a paint slot from 0 to 8 for the current car under "&lt;name&gt;_color"; setColor1
	/// stores 0 and setColor9 stores 8.
	/// </summary>
	public virtual void setColor1(){
		PlayerPrefs.SetInt(carslist[car_index]+"_color",0);
	}
	public virtual void setColor2(){
		PlayerPrefs.SetInt(carslist[car_index]+"_color",1);
	}
	public virtual void setColor3(){
		PlayerPrefs.SetInt(carslist[car_index]+"_color",2);
	}
	public virtual void setColor4(){
		PlayerPrefs.SetInt(carslist[car_index]+"_color",3);
	}
	public virtual void setColor5(){
		PlayerPrefs.SetInt(carslist[car_index]+"_color",4);
	}
	public virtual void setColor6(){
		PlayerPrefs.SetInt(carslist[car_index]+"_color",5);
	}
	public virtual void setColor7(){
		PlayerPrefs.SetInt(carslist[car_index]+"_color",6);
	}
	public virtual void setColor8(){
		PlayerPrefs.SetInt(carslist[car_index]+"_color",7);
	}
	public virtual void setColor9(){
		PlayerPrefs.SetInt(carslist[car_index]+"_color",8);
	}

	/// <summary>
	/// Stores wheel slot 0 to 8 under "&lt;name&gt;_wheel" and rebuilds the wheels at once. The
	/// slot is used as an index into carTiersPrefabs, so that array needs at least as many entries.
	/// </summary>
	public virtual void setWheel1(){
		PlayerPrefs.SetInt(carslist[car_index]+"_wheel",0);
		updateCarWheel();
	}
	public virtual void setWheel2(){
		PlayerPrefs.SetInt(carslist[car_index]+"_wheel",1);
		updateCarWheel();
	}
	public virtual void setWheel3(){
		PlayerPrefs.SetInt(carslist[car_index]+"_wheel",2);
		updateCarWheel();
	}
	public virtual void setWheel4(){
		PlayerPrefs.SetInt(carslist[car_index]+"_wheel",3);
		updateCarWheel();
	}
	public virtual void setWheel5(){
		PlayerPrefs.SetInt(carslist[car_index]+"_wheel",4);
		updateCarWheel();
	}
	public virtual void setWheel6(){
		PlayerPrefs.SetInt(carslist[car_index]+"_wheel",5);
		updateCarWheel();
	}
	public virtual void setWheel7(){
		PlayerPrefs.SetInt(carslist[car_index]+"_wheel",6);
		updateCarWheel();
	}
	public virtual void setWheel8(){
		PlayerPrefs.SetInt(carslist[car_index]+"_wheel",7);
		updateCarWheel();
	}
	public virtual void setWheel9(){
		PlayerPrefs.SetInt(carslist[car_index]+"_wheel",8);
		updateCarWheel();
	}


	/// <summary>
	/// At least one object must exist for each of the four wheel tags, since the last found element
	/// is read. Its local and world positions are saved, all tagged wheels are destroyed, and four
	/// copies of the chosen prefab are spawned under the car with the per-car scale. The saved
	/// local positions are applied under selectedCar_GameObject. Each new tire gets its corner tag
	/// back so the next call can find it.
	/// </summary>
	public virtual void updateCarWheel(){
		
		if(selectedCar!="Vintage_Bike" && selectedCar!="Sports_Bike"){

			int wheel_prefs=PlayerPrefs.GetInt(carslist[car_index]+"_wheel",0);

			float scalefactor=scalefactor_Array[car_index];
			
			GameObject[] tagged_FrontRightWheel=GameObject.FindGameObjectsWithTag("CarTier_FR");
			GameObject[] tagged_RearLeftWheel=GameObject.FindGameObjectsWithTag("CarTier_RL");
			GameObject[] tagged_RearRightWheel=GameObject.FindGameObjectsWithTag("CarTier_RR");
			GameObject[] tagged_FrontLeftWheel=GameObject.FindGameObjectsWithTag("CarTier_FL");
			
			Vector3 r1=tagged_FrontRightWheel[tagged_FrontRightWheel.Length-1].transform.localPosition;
			Vector3 r2=tagged_RearLeftWheel[tagged_RearLeftWheel.Length-1].transform.localPosition;
			Vector3 r3=tagged_RearRightWheel[tagged_RearRightWheel.Length-1].transform.localPosition;
			Vector3 r4=tagged_FrontLeftWheel[tagged_FrontLeftWheel.Length-1].transform.localPosition;

			Vector3 p1=tagged_FrontRightWheel[tagged_FrontRightWheel.Length-1].transform.position;
			Vector3 p2=tagged_RearLeftWheel[tagged_RearLeftWheel.Length-1].transform.position;
			Vector3 p3=tagged_RearRightWheel[tagged_RearRightWheel.Length-1].transform.position;
			Vector3 p4=tagged_FrontLeftWheel[tagged_FrontLeftWheel.Length-1].transform.position;
			
			for(int i=0;i<tagged_FrontRightWheel.Length;i++){
				Destroy(tagged_FrontRightWheel[i].gameObject);
			}
			for(int i=0;i<tagged_FrontLeftWheel.Length;i++){
				Destroy(tagged_FrontLeftWheel[i].gameObject);
			}
			for(int i=0;i<tagged_RearRightWheel.Length;i++){
				Destroy(tagged_RearRightWheel[i].gameObject);
			}
			for(int i=0;i<tagged_RearLeftWheel.Length;i++){
				Destroy(tagged_RearLeftWheel[i].gameObject);
			}
			
			
			GameObject frontrightTire=Instantiate(carTiersPrefabs[wheel_prefs],p1,Quaternion.Euler(0,0,0));
			frontrightTire.transform.parent=selectedCar_GameObject.transform;
			frontrightTire.transform.localScale=new Vector3(scalefactor,scalefactor,scalefactor);
			frontrightTire.transform.localPosition=r1;
			// Corner Y rotations used here: front right 195, rear left 0, rear right 180, front
			// left 15.
			frontrightTire.transform.localRotation=Quaternion.Euler(0,195,0);
			frontrightTire.tag="CarTier_FR";
			
			GameObject rearleftTire=Instantiate(carTiersPrefabs[wheel_prefs],p2 ,Quaternion.Euler(0,0,0));
			rearleftTire.transform.parent=selectedCar_GameObject.transform;
			rearleftTire.transform.localScale=new Vector3(scalefactor,scalefactor,scalefactor);
			rearleftTire.transform.localPosition=r2;
			rearleftTire.transform.localRotation=Quaternion.Euler(0,0,0);
			rearleftTire.tag="CarTier_RL";
			
			GameObject rearrightTire=Instantiate(carTiersPrefabs[wheel_prefs],p3 ,Quaternion.Euler(0,0,0));
			rearrightTire.transform.parent=selectedCar_GameObject.transform;
			rearrightTire.transform.localScale=new Vector3(scalefactor,scalefactor,scalefactor);
			rearrightTire.transform.localPosition=r3;
			rearrightTire.transform.localRotation=Quaternion.Euler(0,180,0);
			
			rearrightTire.tag="CarTier_RR";
			
			GameObject frontlefttTire=Instantiate(carTiersPrefabs[wheel_prefs],p4 ,Quaternion.Euler(0,0,0));
			frontlefttTire.transform.parent=selectedCar_GameObject.transform;
			frontlefttTire.transform.localScale=new Vector3(scalefactor,scalefactor,scalefactor);
			frontlefttTire.transform.localPosition=r4;
			frontlefttTire.transform.localRotation=Quaternion.Euler(0,15,0);
			frontlefttTire.tag="CarTier_FL";
			
			
			wheelupgrade_script.updateWheelTiles();
			
			
		}
		
		
	}


	public virtual void updateCarColor(){

	}


	/// <summary>
	/// With 15 cars, index 0 disables previous and index 14 disables next. Any index in between
	/// enables both.
	/// </summary>
	public virtual void showOrHideNextPrevButton(){
		if(car_index==0){
			prevButton_GO.interactable=false;
			nextButton_GO.interactable=true;
		}
		else if(car_index== carslist.Length-1){
			prevButton_GO.interactable=true;
			nextButton_GO.interactable=false;
		}
		else{
			prevButton_GO.interactable=true;
			nextButton_GO.interactable=true;
		}
	}

	/// <summary>
	/// At index 0 nothing is rebuilt, but the selection is still saved, the buttons are refreshed
	/// and the popup is hidden.
	/// </summary>
	public virtual void prevCarButtonClicked(){
		if(car_index>0){
			car_index-=1;
			selectedCar=carslist[car_index];
			carUpdated=false;
			setSelectedCarPrefab();
		}
		saveCarSelected();
		showOrHideNextPrevButton();
		confirmPopUp_Script.hidePopUp();
		checkAndShowPaintAndWheelsTab();
	}

	/// <summary>
	/// Reads carpurchased as last set by checkPurchasedOrNot.
	/// </summary>
	public virtual void checkAndShowPaintAndWheelsTab(){
		//show paint and wheels tab only for an owned car

		wheelsTabButton.SetActive(carpurchased);
		paintTabButton.SetActive(carpurchased);
	}

	public virtual void nextCarButtonClicked(){
		if(car_index<carslist.Length-1){
			car_index+=1;
			selectedCar=carslist[car_index];
			carUpdated=false;
			setSelectedCarPrefab();
		}
		saveCarSelected();
		showOrHideNextPrevButton();
		confirmPopUp_Script.hidePopUp();
		checkAndShowPaintAndWheelsTab();
	}

	/// <summary>
	/// Example: with 3000 coins and a price of 5000, the popup opens with the "BuyCash" action.
	/// With 8000 coins, 3000 is saved, the car is marked owned, and the rebuild reruns
	/// checkPurchasedOrNot to unlock the upgrade UI.
	/// </summary>
	public virtual void carPurchaseConfirm(){
		
		int totalcoins=PlayerPrefs.GetInt("TotalCoins",0);
		int carPrice=setterAndGetter.getCarPrice(selectedCar);
		
		if(totalcoins<carPrice){
			
			string message=Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(message,"BuyCash");
		}
		else{
			
			totalcoins=totalcoins-carPrice;
			
			PlayerPrefs.SetInt("TotalCoins",totalcoins);
			updateTotalCoinsText();
			
			setterAndGetter.setCarAsPurchased(selectedCar);
			carUpdated=false;
			setSelectedCarPrefab();
		}
		
	}

	public virtual void carPurchaseClicked(){
		
		int carPrice=setterAndGetter.getCarPrice(selectedCar);
		
		string message=Language.Get("BUY_CAR_MESSAGE");
		// Replace swaps every "1" in the localized text, so with a price of 5000 each "1" becomes
		// "5000 ".
		message=message.Replace("1",carPrice+" ");
		
		confirmPopUp_Script.showPopUp(message,"BuyCar");
	}

	/// <summary>
	/// Adds the selling price to the saved coins, marks the car sold, and rebuilds so
	/// checkPurchasedOrNot reads the new ownership state.
	/// </summary>
	public virtual void sellCarConfirm(){
		
		int totalcoins=PlayerPrefs.GetInt("TotalCoins",0);
		int carSellingPrice=setterAndGetter.getCarSellingPrice(selectedCar);
		
		totalcoins=totalcoins+carSellingPrice;
		
		PlayerPrefs.SetInt("TotalCoins",totalcoins);
		updateTotalCoinsText();
		
		setterAndGetter.setCarAsSold(selectedCar);
		carUpdated=false;
		setSelectedCarPrefab();
		
	}

	/// <summary>
	/// There are three states: "Vintage_Bike" not owned shows the free-bike offer; an owned car
	/// shows play, upgrades and the blue neon; any other unowned car shows its price, the lock and
	/// the red neon. In both unowned states the cost texts are disabled and the upgrade objects
	/// hidden.
	/// </summary>
	public virtual void checkPurchasedOrNot(){
		
		
		carpurchased=setterAndGetter.getCarPurchasedOrNot(selectedCar,freeCarName);
		
		if(selectedCar=="Vintage_Bike" && !carpurchased){
			freeBike_GO.gameObject.SetActive(true);
			playButton_Obj.gameObject.SetActive(false);
			carprice_obj.gameObject.SetActive(false);
			lockcar_img.SetActive(true);
			
			hideUpgradeCoinsRequired();
			setRedRampNeon();
			
			upgrade_GameObjects.gameObject.SetActive(false);
		}
		else if(carpurchased){
			freeBike_GO.gameObject.SetActive(false);
			showUpgradeCoinsRequired();
			lockcar_img.SetActive(false);
			carprice_obj.gameObject.SetActive(false);
			playButton_Obj.gameObject.SetActive(true);
			setBlueRampNeon();
			
			upgrade_GameObjects.gameObject.SetActive(true);
			
		}
		else{
			freeBike_GO.gameObject.SetActive(false);
			carprice.text=string.Empty+setterAndGetter.getCarPrice(selectedCar);
			carprice_obj.gameObject.SetActive(true);
			playButton_Obj.gameObject.SetActive(false);
			lockcar_img.SetActive(true);
			
			hideUpgradeCoinsRequired();
			setRedRampNeon();
			upgrade_GameObjects.gameObject.SetActive(false);
		}
		checkAndShowPaintAndWheelsTab();
		
		
	}

	/// <summary>
	/// Update calls this every frame, so the saved plate and both plate objects track the input
	/// field text as it is typed.
	/// </summary>
	public virtual void updateNumberPlateText(){
		// The plate typed for this car is kept under "<car name>_number" and shown on both plates.
		PlayerPrefs.SetString(carslist[car_index]+"_number",inputfieldtext.text);
		fnumberPlate.GetComponent<UpdateCarNumber>().updateNumber(getNumberAfterSplit(inputfieldtext.text));
		rnumberPlate.GetComponent<UpdateCarNumber>().updateNumber(getNumberAfterSplit(inputfieldtext.text));
	}

	/// <summary>
	/// The rebuild does nothing unless carUpdated was cleared. Unity maps the Android back key to
	/// Escape, so either one returns to the home screen.
	/// </summary>
	public virtual void Update () {

		setSelectedCarPrefab();
		updateNumberPlateText();

		if(Input.GetKeyDown(KeyCode.Escape)){
			backButtonClicked();
		}

	}

	/// <summary>
	/// Text longer than 6 characters is split onto two lines after the sixth character; for
	/// example, "ABCDEFGH" becomes "ABCDEF\nGH". Shorter text is returned unchanged.
	/// </summary>
	public virtual string getNumberAfterSplit(string num){
		if(num.Length>6){
			int remaining=num.Length-6;
			
			string part1=num.Substring(0,6);
			string part2=num.Substring(6,remaining);
			
			num=part1+"\n"+part2;
			
		}
		
		return num;
	}

	public virtual void setBlueRampNeon(){
		ramp_neon.GetComponent<Renderer>().material=blue_neon;
	}


	public virtual void setRedRampNeon(){
		ramp_neon.GetComponent<Renderer>().material=red_neon;
	}

	/// <summary>
	/// Only toggles Text.enabled; the parent panels and button states stay with the
	/// update...CoinsRequiredText methods.
	/// </summary>
	public virtual void hideUpgradeCoinsRequired(){
		accelupgrade_reqcoinstext.enabled=false;
		speedupgrade_reqcoinstext.enabled=false;
		handupgrade_reqcoinstext.enabled=false;
		brakeupgrade_reqcoinstext.enabled=false;
	}

	public virtual void showUpgradeCoinsRequired(){
		accelupgrade_reqcoinstext.enabled=true;
		speedupgrade_reqcoinstext.enabled=true;
		handupgrade_reqcoinstext.enabled=true;
		brakeupgrade_reqcoinstext.enabled=true;
	}

	public virtual void saveCarSelected(){
		
		PlayerPrefs.SetString("SelectedCar",selectedCar);
		
	}

	/// <summary>
	/// In the Android mode checked first, the button does nothing. In the default Android mode and
	/// on iPhone, it routes through the "Loading" scene to a billing scene, and on any other
	/// platform nothing happens.
	/// </summary>
	public virtual void buyCashClicked(){
		
		if(Application.platform==RuntimePlatform.Android && androidMode=="Amazon"){
			return;
		}
		
		if(Application.platform==RuntimePlatform.Android && androidMode=="Google"){
			
			PlayerPrefs.SetString("LoadLevel","BillingImplementationExample");
			Application.LoadLevel("Loading");
		}
		else if(Application.platform==RuntimePlatform.IPhonePlayer){
			PlayerPrefs.SetString("LoadLevel","BillingExample_IOS");
			Application.LoadLevel("Loading");
		}
		
	}

	public virtual void freeCashClicked(){
		
		PlayerPrefs.SetString("LoadLevel","FreeCash");
		Application.LoadLevel("Loading");
		
	}

	public virtual void backButtonClicked(){
		
		PlayerPrefs.SetString("LoadLevel","HomeScreen");
		Application.LoadLevel("Loading");
		
	}

	/// <summary>
	/// A "GameType" other than "Offline" or "Online" does nothing, with no sound.
	/// </summary>
	public virtual void playButtonClicked(){

		if(PlayerPrefs.GetString("GameType","Offline")=="Offline"){
			playClickSound();
			PlayerPrefs.SetString("LoadLevel","SelectGameMode");
			Application.LoadLevel("Loading");
		}
		else if(PlayerPrefs.GetString("GameType","Offline")=="Online"){
			playClickSound();
			PlayerPrefs.SetString("LoadLevel","SelectBetAmount");
			Application.LoadLevel("Loading");
		}

		
		
	}

	public virtual void freeBikeClicked(){
		
		PlayerPrefs.SetString("LoadLevel","FreeCash");
		Application.LoadLevel("Loading");
		
	}

	public virtual void playClickSound(){
		if(soundEnabled==1){
			GetComponent<AudioSource>().Play();
		}
	}

	/// <summary>
	/// Draws buttons with a clear background and an empty texture, so they are invisible hit areas
	/// over the scene's own visuals. At 1200 pixels wide, buttonwidth is 200, buttonheight is 200/3
	/// = 66 (integer division) and padding is 40. The back button therefore sits at x 20, centred
	/// vertically on 90% of the screen height.
	/// </summary>
	public virtual void OnGUI(){
		
		GUI.backgroundColor=Color.clear;


		
		int buttonwidth=Screen.width/6;
		float buttonheight=buttonwidth/3;
		float padding=buttonwidth/5;

		if (GUI.Button (new Rect(padding/2,(0.9f*Screen.height)-buttonheight/2,buttonwidth,buttonheight),empty_texture))
		{
			playClickSound();
			backButtonClicked();
		}
		
		if(carpurchased && GUI.Button (new Rect(Screen.width-buttonwidth-padding/2,(0.9f*Screen.height)-buttonheight/2,buttonwidth,buttonheight),empty_texture)){
			playClickSound();
			playButtonClicked();
		}
		
		// The buy button is drawn only for an unowned car while the free-bike offer is not shown.
		if(!carpurchased && !freeBike_GO.activeInHierarchy){
			
			if(GUI.Button(new Rect((Screen.width/2)-(buttonwidth/2),(0.25f)*Screen.height,buttonwidth,0.8f*buttonheight),empty_texture)){
				playClickSound();
				carPurchaseClicked();
			}
			
		}
		
		if(freeBike_GO.activeInHierarchy){
			if(GUI.Button(new Rect((0.75f*Screen.width)+(buttonwidth/4),0.76f*Screen.height-buttonheight,buttonwidth,0.8f*buttonheight),empty_texture)){
				playClickSound();
				freeBikeClicked();
			}
		}
		
		// The buy-cash button is always drawn at the top right; the free-cash one appears at the
		// top left only when checkAndShowFreeCash has set showFreeCash.
		if(GUI.Button (new Rect(Screen.width-buttonwidth,0,buttonwidth,0.6f*buttonheight),empty_texture))
		{
			playClickSound();
			buyCashClicked();
		}

		if(showFreeCash){
			if(GUI.Button (new Rect(0,0,buttonwidth,0.6f*buttonheight),empty_texture))
			{
				playClickSound();
				freeCashClicked();
			}
		}
		
	}


}
