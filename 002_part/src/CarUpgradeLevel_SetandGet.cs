/*
 * Stores per-car upgrade levels and purchase flags in PlayerPrefs and combines them with
 * hard-coded per-car base stats to give values for display and for play. Each stat's level sits
 * under the car name plus a suffix and reads as 1 when unset, so a car that was never upgraded
 * gets no bonus. Base-stat lookups compare the car name against fixed strings and fall back to a
 * default for any other name. The bar-width methods add an upgrade bonus to the base stat and
 * divide by a fixed maximum; the Max variants do the same at MAX_UPGRADELEVEL; the stat getters
 * return the same kind of sum scaled for play instead of divided. Upgrade costs are the stored
 * level times UPGRADECOINS_PERLEVEL, or MAX_REACHED once the cap is reached.
 */
using UnityEngine;

[System.Serializable]
public class CarUpgradeLevel_SetandGet : MonoBehaviour
{
	/// <summary>
	/// Denominators for the four bar widths, where a stat equal to its maximum gives a width of 1.
	/// With the tables below and a cap of 5, the largest results are 27/30, 230/250, 1.2/1.55 and
	/// 90/100, all below 1.
	/// </summary>
	private float MAX_ACCELERATION = 30f;
	private float MAX_SPEED = 250f;
	private float MAX_HANDLING = 1.55f;
	private float MAX_BRAKE = 100f;
	/// <summary>
	/// Level cap: levels run from 1, the unset default, to 5. It is kept as a float, so the Max
	/// width methods cast their sums back to int.
	/// </summary>
	private float MAX_UPGRADELEVEL = 5f;
	
	/// <summary>
	/// Returned by the UpgradeCoinsRequired methods in place of a number once a stat has reached
	/// the cap.
	/// </summary>
	private string MAX_REACHED = "MAX";
	/// <summary>
	/// The next upgrade costs the current level times this value, so going from level 1 to 2 costs
	/// 1000 and going from 4 to 5 costs 4000.
	/// </summary>
	private float UPGRADECOINS_PERLEVEL = 1000f;
	
	/// <summary>
	/// Reads the current level through getAccelerationLevel, which gives 1 when the key is unset,
	/// and writes it back plus one, so the first call stores 2. No cap is applied in this method.
	/// The other three upgrade methods follow the same pattern with their own keys.
	/// </summary>
	public virtual void upgradeAccelerationLevel (string carName)
	{
		int currentaccelerationlevel= getAccelerationLevel(carName);
		currentaccelerationlevel = currentaccelerationlevel + 1;
		PlayerPrefs.SetInt (carName + "_acceleration_upgradelevel",currentaccelerationlevel);
	}

	public virtual void upgradeSpeedLevel (string carName)
	{
		int currentspeedlevel= getSpeedLevel(carName);
		currentspeedlevel = currentspeedlevel + 1;
		PlayerPrefs.SetInt (carName + "_speed_upgradelevel",currentspeedlevel);
	}

	public virtual void upgradeHandlingLevel (string carName)
	{
		int currenthandlinglevel= getHandlingLevel(carName);
		currenthandlinglevel = currenthandlinglevel + 1;
		PlayerPrefs.SetInt (carName + "_handling_upgradelevel",currenthandlinglevel);
	}

	public virtual void upgradeBrakeLevel (string carName)
	{
		int currentbrakelevel= getBrakeLevel(carName);
		currentbrakelevel = currentbrakelevel + 1;
		PlayerPrefs.SetInt (carName + "_brake_upgradelevel",currentbrakelevel);
	}

	/// <summary>
	/// Levels are stored under the car name plus a per-stat suffix, e.g.
	/// "Buick_GNX_acceleration_upgradelevel". A missing key yields 1, the base level that adds
	/// nothing in the width and stat formulas. The other three getters differ only in the suffix.
	/// </summary>
	public virtual int getAccelerationLevel (string carName)
	{
		int currentaccelerationlevel = PlayerPrefs.GetInt (carName + "_acceleration_upgradelevel", 1);
		return currentaccelerationlevel;
	}

	public virtual int getSpeedLevel (string carName)
	{
		int speedlevel = PlayerPrefs.GetInt (carName + "_speed_upgradelevel",1);
		return speedlevel;
	}
	
	public virtual int getHandlingLevel (string carName)
	{
		int handlinglevel = PlayerPrefs.GetInt (carName + "_handling_upgradelevel",1);
		return handlinglevel;
	}
	
	public virtual int getBrakeLevel (string carName)
	{
		int brakelevel = PlayerPrefs.GetInt (carName + "_brake_upgradelevel",1);
		return brakelevel;
	}

	/// <summary>
	/// Returns true when the stored purchase flag is 1, when carName is one of four fixed names, or
	/// when it equals freeCarName. Those names still report as purchased after setCarAsSold sets
	/// their flag to 0.
	/// </summary>
	public virtual bool getCarPurchasedOrNot (string carName, string freeCarName)
	{
		int currentpurchasevalue = PlayerPrefs.GetInt (carName + "_purchased", 0);
		return (currentpurchasevalue == 1 || carName =="Cenzo_CR200" || carName == "Shelby_GT500KR_Pro_Touring" ||
		        carName == "Renault_ClioSport_V6" || carName == "Dodge_Ram_SRT10" || carName == freeCarName);
	}

	/// <summary>
	/// Writes the "_purchased" key that getCarPurchasedOrNot reads. This method stores 1 and
	/// setCarAsSold stores 0.
	/// </summary>
	public virtual void setCarAsPurchased (string carName)
	{
		PlayerPrefs.SetInt (carName + "_purchased", 1);
	}
	
	public virtual void setCarAsSold (string carName)
	{
		PlayerPrefs.SetInt (carName + "_purchased", 0);
	}


	//Default Car Stats
	public virtual int getCarDefaultAcceleration (string carName)
	{
		// Base acceleration per car name. Names are matched exactly and case-sensitively, the
		// first matching branch wins, and any other name gets 5. Only whole numbers are returned.
		if (carName == "Buick_GNX")
			return 10;
		else if (carName == "Jeep_Wrangler_Rubicon")
			return 11;
		else if (carName == "Dodge_Ram_Offroad")
			return 11; //11.25
		else if (carName == "Shelby_GT500KR_Pro_Touring")
			return 11; //11.5
		else if (carName == "Dodge_Ram_SRT10")
			return 12;
		else if (carName == "Renault_ClioSport_V6")
			return 12; //12.25
		else if (carName == "Cenzo_CR200")
			return 12; //12.5
		else if (carName == "Fiat_500_Abarth")
			return 13;
		else if (carName == "Hummer_H1_Alpha")
			return 13; //13.25
		else if (carName == "Ceptre_ZZ650")
			return 13; //13.5
		else if (carName == "Mitsubishi_Evolution")
			return 14;
		else if (carName == "Dodge_Charger")
			return 14; //14.25
		else if (carName == "VW_Golf")
			return 14; //14.5
		else if (carName == "Vintage_Bike")
			return 13;
		else if (carName == "Toyota_GT86")
			return 14; //14.75
		else if (carName == "Nissan_GTR")
			return 15;
		else if (carName == "BMW_Z4")
			return 15; //15.5
		else if (carName == "Chevrolet_Corvette_ZR1")
			return 15; //15.75
		else if (carName == "Chevrolet_Camaro_ZLR")
			return 16;
		else if (carName == "Dodge_Viper_ACR")
			return 16; //16.25
		else if (carName == "Sports_Bike")
			return 17;
		else if (carName == "Nissan_370Z")
			return 16; //16.5
		else if (carName == "BMW_X5")
			return 17;
		else if (carName == "BMW_M6")
			return 17; //17.25
		else if (carName == "Range_Rover")
			return 17; //17.5
		else if (carName == "Zonvord_SS500")
			return 18; //18.25
		else if (carName == "Audi_R8_V10")
			return 18; //18.75
		else if (carName == "Maserati_Granturismo")
			return 19;
		else if (carName == "Koenigsegg_Agera")
			return 19; //19.25
		else if (carName == "McLaren_MP4_12C")
			return 19; //19.75
		else if (carName == "Bugatti")
			return 20; //20.75
		else if (carName == "Lamborghini_Reventon")
			return 21;
		else if (carName == "Formula1")
			return 23;
		else return 5;
	}

	public virtual int getCarDefaultSpeed (string carName)
	{
		// Base speed per car name, matched the same way as in the acceleration table. Unknown
		// names get 120.
		if (carName == "Buick_GNX")
			return 120;
		else if (carName == "Shelby_GT500KR_Pro_Touring")
			return 130;
		else if (carName == "Renault_ClioSport_V6")
			return 130;
		else if (carName == "Jeep_Wrangler_Rubicon")
			return 120;
		else if (carName == "Ceptre_ZZ650")
			return 140;
		else if (carName == "Dodge_Ram_Offroad")
			return 130;
		else if (carName == "Cenzo_CR200")
			return 145;
		else if (carName == "Nissan_GTR")
			return 155;
		else if (carName == "Dodge_Charger")
			return 150;
		else if (carName == "Chevrolet_Camaro_ZLR")
			return 155;
		else if (carName == "BMW_X5")
			return 160;
		else if (carName == "Nissan_370Z")
			return 150;
		else if (carName == "BMW_M6")
			return 170;
		else if (carName == "Zonvord_SS500")
			return 160;
		else if (carName == "Dodge_Viper_ACR")
			return 170;
		else if (carName == "Sports_Bike")
			return 175;
		else if (carName == "Audi_R8_V10")
			return 185;
		else if (carName == "Koenigsegg_Agera")
			return 190;
		else if (carName == "Bugatti")
			return 195;
		else if (carName == "Formula1")
			return 210;
		else if (carName == "Dodge_Ram_SRT10")
			return 120;
		else if (carName == "Fiat_500_Abarth")
			return 140;
		else if (carName == "Mitsubishi_Evolution")
			return 155;
		else if (carName == "Hummer_H1_Alpha")
			return 160;
		else if (carName == "VW_Golf")
			return 150;
		else if (carName == "Vintage_Bike")
			return 135;
		else if (carName == "BMW_Z4")
			return 165;
		else if (carName == "Chevrolet_Corvette_ZR1")
			return 160;
		else if (carName == "Toyota_GT86")
			return 140;
		else if (carName == "Range_Rover")
			return 165;
		else if (carName == "Maserati_Granturismo")
			return 170;
		else if (carName == "Lamborghini_Reventon")
			return 180;
		else if (carName == "McLaren_MP4_12C")
			return 190;
		else return 120;
	}
	
	public virtual float getCarDefaultHandling (string carName)
	{
		// Base handling per car name, ranging from 0.5 to 1.0. Unknown names get 0.5.
		if (carName == "Buick_GNX")
			return 0.5f;
		else if (carName == "Shelby_GT500KR_Pro_Touring")
			return 0.5f;
		else if (carName == "Renault_ClioSport_V6")
			return 0.55f;
		else if (carName == "Jeep_Wrangler_Rubicon")
			return 0.5f;
		else if (carName == "Ceptre_ZZ650")
			return 0.6f;
		else if (carName == "Dodge_Ram_Offroad")
			return 0.55f;
		else if (carName == "Cenzo_CR200")
			return 0.6f;
		else if (carName == "Nissan_GTR")
			return 0.65f;
		else if (carName == "Dodge_Charger")
			return 0.6f;
		else if (carName == "Chevrolet_Camaro_ZLR")
			return 0.65f;
		else if (carName == "BMW_X5")
			return 0.75f;
		else if (carName == "Nissan_370Z")
			return 0.8f;
		else if (carName == "BMW_M6")
			return 0.85f;
		else if (carName == "Zonvord_SS500")
			return 0.7f;
		else if (carName == "Dodge_Viper_ACR")
			return 0.8f;
		else if (carName == "Sports_Bike")
			return 0.8f;
		else if (carName == "Audi_R8_V10")
			return 0.9f;
		else if (carName == "Koenigsegg_Agera")
			return 0.95f;
		else if (carName == "Bugatti")
			return 0.95f;
		else if (carName == "Formula1")
			return 1.0f;
		else if (carName == "Dodge_Ram_SRT10")
			return 0.5f;
		else if (carName == "Fiat_500_Abarth")
			return 0.58f;
		else if (carName == "Mitsubishi_Evolution")
			return 0.65f;
		else if (carName == "Hummer_H1_Alpha")
			return 0.6f;
		else if (carName == "VW_Golf")
			return 0.62f;
		else if (carName == "Vintage_Bike")
			return 0.6f;
		else if (carName == "BMW_Z4")
			return 0.7f;
		else if (carName == "Chevrolet_Corvette_ZR1")
			return 0.68f;
		else if (carName == "Toyota_GT86")
			return 0.65f;
		else if (carName == "Range_Rover")
			return 0.7f;
		else if (carName == "Maserati_Granturismo")
			return 0.8f;
		else if (carName == "Lamborghini_Reventon")
			return 0.94f;
		else if (carName == "McLaren_MP4_12C")
			return 0.97f;
		else return 0.5f;
	}

	public virtual int getCarDefaultBrake (string carName)
	{
		// Base brake per car name. Names with no match reach the unconditional block at the end
		// and get 40.
		if (carName == "Buick_GNX")
			return 40;
		else if (carName == "Shelby_GT500KR_Pro_Touring")
			return 42;
		else if (carName == "Renault_ClioSport_V6")
			return 40;
		else if (carName == "Jeep_Wrangler_Rubicon")
			return 44;
		else if (carName == "Ceptre_ZZ650")
			return 48;
		else if (carName == "Dodge_Ram_Offroad")
			return 48;
		else if (carName == "Cenzo_CR200")
			return 46;
		else if (carName == "Nissan_GTR")
			return 46;
		else if (carName == "Dodge_Charger")
			return 48;
		else if (carName == "Chevrolet_Camaro_ZLR")
			return 50;
		else if (carName == "BMW_X5")
			return 58;
		else if (carName == "Nissan_370Z")
			return 58;
		else if (carName == "BMW_M6")
			return 60;
		else if (carName == "Zonvord_SS500")
			return 54;
		else if (carName == "Dodge_Viper_ACR")
			return 60;
		else if (carName == "Sports_Bike")
			return 58;
		else if (carName == "Audi_R8_V10")
			return 64;
		else if (carName == "Koenigsegg_Agera")
			return 66 ;
		else if (carName == "Bugatti")
			return 68 ;
		else if (carName == "Formula1")
			return 70 ;
		else if (carName == "Dodge_Ram_SRT10")
			return 42 ;
		else if (carName == "Fiat_500_Abarth")
			return 48 ;
		else if (carName == "Mitsubishi_Evolution")
			return 50 ;
		else if (carName == "Hummer_H1_Alpha")
			return 52 ;
		else if (carName == "VW_Golf")
			return 50 ;
		else if (carName == "Vintage_Bike")
			return 44 ;
		else if (carName == "BMW_Z4")
			return 55 ;
		else if (carName == "Chevrolet_Corvette_ZR1")
			return 54 ;
		else if (carName == "Toyota_GT86")
			return 58 ;
		else if (carName == "Range_Rover")
			return 60 ;
		else if (carName == "Maserati_Granturismo")
			return 64 ;
		else if (carName == "Lamborghini_Reventon")
			return 65 ;
		else if (carName == "McLaren_MP4_12C")
			return 67 ;
		{
			return 40;
		}
	}

	/// <summary>
	/// Gives the fraction of MAX_ACCELERATION reached, adding one point for each level above 1.
	/// Buick_GNX at level 3: 10 + 3 - 1 = 12, and 12 / 30 = 0.4. Dividing by the float field makes
	/// this a float division, so the int is not truncated.
	/// </summary>
	public virtual float getAccelerationBarWidth (string carName)
	{
		int defaultvalue = getCarDefaultAcceleration (carName);
		int upgradelevel = getAccelerationLevel (carName);
		defaultvalue = defaultvalue + upgradelevel - 1;
		return (defaultvalue / MAX_ACCELERATION);
	}

	/// <summary>
	/// Adds 5 for each level above 1 before dividing by MAX_SPEED. Buick_GNX at level 3: 120 + 15 -
	/// 5 = 130, and 130 / 250 = 0.52. At level 1 the formula would add 0 anyway, so the guard does
	/// not change the result.
	/// </summary>
	public virtual float getSpeedBarWidth (string carName)
	{
		int defaultvalue = getCarDefaultSpeed (carName);
		int upgradelevel = getSpeedLevel (carName);
		if (upgradelevel != 1)
			defaultvalue = defaultvalue + (upgradelevel * 5) - 5;
		return (defaultvalue / MAX_SPEED);
	}
	
	/// <summary>
	/// Adds 0.05 for each level above 1. Buick_GNX at level 3: 0.5 + 0.15 - 0.05 = 0.6, and 0.6 /
	/// 1.55 ≈ 0.387.
	/// </summary>
	public virtual float getHandlingBarWidth (string carName)
	{
		float defaultvalue = getCarDefaultHandling (carName);
		int upgradelevel = getHandlingLevel (carName);
		if (upgradelevel != 1)
			defaultvalue = defaultvalue + (upgradelevel * 0.05f) - 0.05f;
		return (defaultvalue / MAX_HANDLING);
	}
	
	/// <summary>
	/// Adds 5 for each level above 1. Buick_GNX at level 3: 40 + 15 - 5 = 50, which gives 0.5.
	/// </summary>
	public virtual float getBrakeBarWidth (string carName)
	{
		int defaultvalue = getCarDefaultBrake (carName);
		int upgradelevel = getBrakeLevel (carName);
		if (upgradelevel != 1)
			defaultvalue = defaultvalue + (upgradelevel * 5) - 5;
		return (defaultvalue / MAX_BRAKE);
	}

	/// <summary>
	/// The width the acceleration bar would have at MAX_UPGRADELEVEL, using the same formula as
	/// getAccelerationBarWidth. Formula1: 23 + 5 - 1 = 27, and 27 / 30 = 0.9.
	/// </summary>
	public virtual float getAccelerationMaxBarWidth (string carName)
	{
		int defaultvalue = getCarDefaultAcceleration (carName);
		defaultvalue = (int)(defaultvalue + MAX_UPGRADELEVEL - 1);
		return (defaultvalue / MAX_ACCELERATION);
	}
	
	/// <summary>
	/// Speed at the cap is the base plus 20. Formula1: 230 / 250 = 0.92.
	/// </summary>
	public virtual float getSpeedMaxBarWidth (string carName)
	{
		int defaultvalue = getCarDefaultSpeed (carName);
		defaultvalue = (int)(defaultvalue + (MAX_UPGRADELEVEL * 5) - 5);
		return (defaultvalue / MAX_SPEED);
	}
	
	/// <summary>
	/// Handling at the cap is the base plus 0.2. Formula1: 1.2 / 1.55 ≈ 0.774.
	/// </summary>
	public virtual float getHandlingMaxBarWidth (string carName)
	{
		float defaultvalue = getCarDefaultHandling (carName);
		defaultvalue = defaultvalue + (MAX_UPGRADELEVEL * 0.05f) - 0.05f;
		return (defaultvalue / MAX_HANDLING);
	}
	
	/// <summary>
	/// Brake at the cap is the base plus 20, matching the step of 5 per level in getBrakeBarWidth.
	/// Formula1: 90 / 100 = 0.9.
	/// </summary>
	public virtual float getBrakeMaxBarWidth (string carName)
	{
		int defaultvalue = getCarDefaultBrake (carName);
		defaultvalue = (int)(defaultvalue + (MAX_UPGRADELEVEL * 5) - 5);
		return (defaultvalue / MAX_BRAKE);
	}
	
	/// <summary>
	/// Returns the cost of the next acceleration upgrade as text, or MAX_REACHED once the level is
	/// 5 or more. Level 2 gives "2000". The int level is compared with the float cap, and the
	/// product is truncated back to int. The speed, handling and brake versions below are the same
	/// apart from the level they read.
	/// </summary>
	public virtual string getAccelerationUpgradeCoinsRequired (string carName)
	{
		int level = getAccelerationLevel (carName);
		string coinrequired= null;
		if (level >= MAX_UPGRADELEVEL) {
			coinrequired = MAX_REACHED;
		} else {
			level = (int)(level * UPGRADECOINS_PERLEVEL);
			coinrequired = string.Empty + level;
		}
		return coinrequired;
	}
	
	public virtual string getSpeedUpgradeCoinsRequired (string carName)
	{
		int level = getSpeedLevel (carName);
		string coinrequired = null;
		if (level >= MAX_UPGRADELEVEL)
			coinrequired = MAX_REACHED;
		else {
			level = (int)(level * UPGRADECOINS_PERLEVEL);
			coinrequired = string.Empty + level;
		}
		return coinrequired;
	}
	
	public virtual string getHandlingUpgradeCoinsRequired (string carName)
	{
		int level = getHandlingLevel (carName);
		string coinrequired = null;
		if (level >= MAX_UPGRADELEVEL)
			coinrequired = MAX_REACHED;
		else {
			level = (int)(level * UPGRADECOINS_PERLEVEL);
			coinrequired = string.Empty + level;
		}
		return coinrequired;
	}
	
	public virtual string getBrakeUpgradeCoinsRequired (string carName)
	{
		int level = getBrakeLevel (carName);
		string coinrequired = null;
		if (level >= MAX_UPGRADELEVEL)
			coinrequired = MAX_REACHED;
		else {
			level = (int)(level * UPGRADECOINS_PERLEVEL);
			coinrequired = string.Empty + level;
		}
		return coinrequired;
	}

	/// <summary>
	/// Acceleration for play uses the same base-plus-level sum as the bar, multiplied by 100
	/// instead of divided. Buick_GNX at level 3: 12 * 100 = 1200.
	/// </summary>
	public virtual int getAcceleration(string carName)
	{
		int defaultvalue = getCarDefaultAcceleration (carName);
		int upgradelevel = getAccelerationLevel (carName);
		defaultvalue = defaultvalue + upgradelevel - 1;
		defaultvalue *= 100;
		return defaultvalue;
	}
	
	/// <summary>
	/// Speed for play is the bar's numerator before the division. Buick_GNX at level 3 gives 130.
	/// </summary>
	public virtual int getSpeed (string carName)
	{
		int defaultvalue = getCarDefaultSpeed (carName);
		int upgradelevel = getSpeedLevel (carName);
		if (upgradelevel != 1)
			defaultvalue = defaultvalue + (upgradelevel * 5) - 5;
		return defaultvalue;
	}
	
	/// <summary>
	/// Uses the same sum as getHandlingBarWidth, scaled by 19. Buick_GNX at level 3: 0.6 * 19 =
	/// 11.4.
	/// </summary>
	public virtual float getHandling (string carName)
	{
		float defaultvalue = getCarDefaultHandling (carName);
		int upgradelevel = getHandlingLevel (carName);
		if (upgradelevel != 1)
			defaultvalue = defaultvalue + (upgradelevel * 0.05f) - 0.05f;
		defaultvalue = defaultvalue * 19;
		return defaultvalue;
	}

	/// <summary>
	/// Handling at the cap, ignoring the stored level: the base plus 0.2, times 19. Buick_GNX: 0.7
	/// * 19 = 13.3.
	/// </summary>
	public virtual float getTopHandling(string carName)
	{
		float defaultvalue = getCarDefaultHandling (carName);
		int upgradelevel = (int)MAX_UPGRADELEVEL;
		defaultvalue = defaultvalue + (upgradelevel * 0.05f) - 0.05f;
		defaultvalue = defaultvalue * 19;
		return defaultvalue;

	}
	
	/// <summary>
	/// Adds 2 for each level above 1, while getBrakeBarWidth and getBrakeMaxBarWidth add 5.
	/// Buick_GNX at level 3: 40 + 6 - 2 = 44.
	/// </summary>
	public virtual int getBrake (string carName)
	{
		int defaultvalue = getCarDefaultBrake (carName);
		int upgradelevel = getBrakeLevel (carName);
		if (upgradelevel != 1)
			defaultvalue = defaultvalue + (upgradelevel * 2) - 2;
		return defaultvalue;
	}
	
	/// <summary>
	/// A fixed value per car from exact name matching, with 700 for unknown names. Stored upgrade
	/// levels play no part.
	/// </summary>
	public virtual int getSteeringAngle (string carName)
	{
		if (carName == "Buick_GNX")
			return 700;
		else if (carName == "Jeep_Wrangler_Rubicon")
			return 700;
		else if (carName == "Dodge_Ram_Offroad")
			return 705;
		else if (carName == "Shelby_GT500KR_Pro_Touring")
			return 705;
		else if (carName == "Dodge_Ram_SRT10")
			return 710;
		else if (carName == "Renault_ClioSport_V6")
			return 710;
		else if (carName == "Cenzo_CR200")
			return 715;
		else if (carName == "Fiat_500_Abarth")
			return 715;
		else if (carName == "Hummer_H1_Alpha")
			return 720;
		else if (carName == "Ceptre_ZZ650")
			return 720;
		else if (carName == "Mitsubishi_Evolution")
			return 725;
		else if (carName == "Dodge_Charger")
			return 725;
		else if (carName == "VW_Golf")
			return 730;
		else if (carName == "Vintage_Bike")
			return 715;
		else if (carName == "Toyota_GT86")
			return 730;
		else if (carName == "Nissan_GTR")
			return 735;
		else if (carName == "BMW_Z4")
			return 735;
		else if (carName == "Chevrolet_Corvette_ZR1")
			return 740;
		else if (carName == "Chevrolet_Camaro_ZLR")
			return 740;
		else if (carName == "Dodge_Viper_ACR")
			return 745;
		else if (carName == "Sports_Bike")
			return 750;
		else if (carName == "Nissan_370Z")
			return 745;
		else if (carName == "BMW_X5")
			return 750;
		else if (carName == "BMW_M6")
			return 750;
		else if (carName == "Range_Rover")
			return 755;
		else if (carName == "Zonvord_SS500")
			return 755;
		else if (carName == "Audi_R8_V10")
			return 770;
		else if (carName == "Maserati_Granturismo")
			return 775;
		else if (carName == "Koenigsegg_Agera")
			return 760;
		else if (carName == "McLaren_MP4_12C")
			return 770;
		else if (carName == "Bugatti")
			return 780;
		else if (carName == "Lamborghini_Reventon")
			return 790;
		else if (carName == "Formula1")
			return 800;
		else return 700;
	}

	/// <summary>
	/// A fixed value per car that upgrades do not change. Unknown names get 2000.
	/// </summary>
	public virtual int getMaxOvertakeScore (string carName)
	{
		if (carName == "Buick_GNX")
			return 800;
		else if (carName == "Shelby_GT500KR_Pro_Touring")
			return 1000;
		else if (carName == "Renault_ClioSport_V6")
			return 1200;
		else if (carName == "Jeep_Wrangler_Rubicon")
			return 1500;
		else if (carName == "Ceptre_ZZ650")
			return 1800;
		else if (carName == "Dodge_Ram_Offroad")
			return 2100;
		else if (carName == "Cenzo_CR200")
			return 2400;
		else if (carName == "Nissan_GTR")
			return 2400;
		else if (carName == "Dodge_Charger")
			return 2400;
		else if (carName == "Chevrolet_Camaro_ZLR")
			return 2400;
		else if (carName == "BMW_X5")
			return 2800;
		else if (carName == "Nissan_370Z")
			return 2600;
		else if (carName == "BMW_M6")
			return 2700;
		else if (carName == "Zonvord_SS500")
			return 2600;
		else if (carName == "Dodge_Viper_ACR")
			return 2600;
		else if (carName == "Sports_Bike")
			return 2600;
		else if (carName == "Audi_R8_V10")
			return 2800;
		else if (carName == "Koenigsegg_Agera")
			return 2800;
		else if (carName == "Bugatti")
			return 3000;
		else if (carName == "Formula1")
			return 5000;
		else if (carName == "Dodge_Ram_SRT10")
			return 1000;
		else if (carName == "Fiat_500_Abarth")
			return 1400;
		else if (carName == "Mitsubishi_Evolution")
			return 1600;
		else if (carName == "Hummer_H1_Alpha")
			return 1800;
		else if (carName == "VW_Golf")
			return 2000;
		else if (carName == "Vintage_Bike")
			return 1400;
		else if (carName == "BMW_Z4")
			return 2200;
		else if (carName == "Chevrolet_Corvette_ZR1")
			return 2400;
		else if (carName == "Toyota_GT86")
			return 2500;
		else if (carName == "Range_Rover")
			return 3000;
		else if (carName == "Maserati_Granturismo")
			return 3500;
		else if (carName == "Lamborghini_Reventon")
			return 4000;
		else if (carName == "McLaren_MP4_12C")
			return 4500;
		else return 2000;
	}

	/// <summary>
	/// Purchase price per car. Buick_GNX and any unknown name both return 0.
	/// </summary>
	public virtual int getCarPrice(string carName)
	{
		if (carName == "Buick_GNX")
			return 0;
		else if (carName == "Shelby_GT500KR_Pro_Touring")
			return 2500;
		else if (carName == "Dodge_Ram_SRT10")
			return 2500;
		else if (carName == "Renault_ClioSport_V6")
			return 5000;
		else if (carName == "Jeep_Wrangler_Rubicon")
			return 7500;
		else if (carName == "Fiat_500_Abarth")
			return 10000;
		else if (carName == "Ceptre_ZZ650")
			return 15000;
		else if (carName == "Dodge_Ram_Offroad")
			return 35000;
		else if (carName == "Cenzo_CR200")
			return 45000;
		else if (carName == "Mitsubishi_Evolution")
			return 47500;
		else if (carName == "Nissan_GTR")
			return 50000;
		else if (carName == "Dodge_Charger")
			return 50000;
		else if (carName == "VW_Golf")
			return 50000;
		else if (carName == "Vintage_Bike")
			return 55000;
		else if (carName == "Hummer_H1_Alpha")
			return 60000;
		else if (carName == "Chevrolet_Camaro_ZLR")
			return 60000;
		else if (carName == "Chevrolet_Corvette_ZR1")
			return 65000;
		else if (carName == "Toyota_GT86")
			return 67500;
		else if (carName == "BMW_Z4")
			return 70000;
		else if (carName == "Nissan_370Z")
			return 70000;
		else if (carName == "BMW_X5")
			return 75000;
		else if (carName == "Zonvord_SS500")
			return 75000;
		else if (carName == "BMW_M6")
			return 80000;
		else if (carName == "Range_Rover")
			return 90000;
		else if (carName == "Dodge_Viper_ACR")
			return 100000;
		else if (carName == "Sports_Bike")
			return 125000;
		else if (carName == "Maserati_Granturismo")
			return 150000;
		else if (carName == "Audi_R8_V10")
			return 200000;
		else if (carName == "Lamborghini_Reventon")
			return 250000;
		else if (carName == "Koenigsegg_Agera")
			return 300000;
		else if (carName == "McLaren_MP4_12C")
			return 350000;
		else if (carName == "Bugatti")
			return 375000;
		else if (carName == "Formula1")
			return 400000;
		else return 0;
	}

	/// <summary>
	/// Half the purchase price by integer division, so an odd price rounds down.
	/// Shelby_GT500KR_Pro_Touring at 2500 gives 1250.
	/// </summary>
	public virtual int getCarSellingPrice(string carName)
	{
		int carprice = getCarPrice (carName);
		carprice = carprice / 2;
		return carprice;
	}

	public virtual void Main ()
	{
	}
}
