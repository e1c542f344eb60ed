/*
 * Dresses an opponent car from saved choices. Start only writes the rear number plate, which it
 * splits onto two lines for two car indexes. setCarWheels and setBodyPaint are not called from
 * Start and run only when called: one swaps in the chosen wheel prefab at a per-car scale, and the
 * other picks a random body paint.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class CustomizeOppoentCar_Script : MonoBehaviour
{
	/// <summary>
	/// One wheel scale for each car index from 0 to 14, applied to all four wheels of that car.
	/// </summary>
	private float[] scalefactor_Array;
	public GameObject cartierFR;
	public GameObject cartierRL;
	public GameObject cartierRR;
	public GameObject cartierFL;
	public GameObject[] carTiersPrefabs;
	public Material[] carPaints;
	public Renderer carBody_Renderer;
	public Text rearNumberPlate;

	public CustomizeOppoentCar_Script()
	{
		scalefactor_Array = new float[]{50.20673f, 48.9216f, 49.5734f, 69.40075f, 53.49561f, 72.75648f, 50.46816f, 48.62921f, 54.16692f, 54.47668f, 53.47468f, 53.31061f, 52.62442f, 54.56669f, 55.89879f};
	}

	public virtual void Start()
	{
		setNumberPlate();
	}

	/// <summary>
	/// Records each old wheel's local and world position first, then destroys the four wheels and
	/// builds replacements from the saved tier prefab, parented to this car, scaled, and set to the
	/// recorded local positions. The right-side pair, FR and RR, gets a 180° local y turn and the
	/// left pair none.
	/// </summary>
	public virtual void setCarWheels()
	{
		int tierIndex = PlayerPrefs.GetInt("OpponentCarTierIndex", 0);
		int carIndex = PlayerPrefs.GetInt("OpponentCarIndex", 0);
		float scalefactor = scalefactor_Array[carIndex];
		
		Vector3 fr_pos_temp = cartierFR.transform.localPosition;
		Vector3 rl_pos_temp = cartierRL.transform.localPosition;
		Vector3 rr_pos_temp = cartierRR.transform.localPosition;
		Vector3 fl_pos_temp = cartierFL.transform.localPosition;
		
		Vector3 fr_temp = cartierFR.transform.position;
		Vector3 rl_temp = cartierRL.transform.position;
		Vector3 rr_temp = cartierRR.transform.position;
		Vector3 fl_temp = cartierFL.transform.position;
		
		GameObject.Destroy(cartierFR.gameObject);
		GameObject.Destroy(cartierFL.gameObject);
		GameObject.Destroy(cartierRR.gameObject);
		GameObject.Destroy(cartierRL.gameObject);
		
		GameObject temp_car_tier = GameObject.Instantiate(carTiersPrefabs[tierIndex], fr_temp, Quaternion.Euler(0, 0, 0));
		temp_car_tier.transform.parent = gameObject.transform;
		temp_car_tier.transform.localScale = new Vector3(scalefactor, scalefactor, scalefactor);
		temp_car_tier.transform.localPosition = fr_pos_temp;
		temp_car_tier.transform.localRotation = Quaternion.Euler(0, 180, 0);
		
		temp_car_tier = GameObject.Instantiate(carTiersPrefabs[tierIndex], rl_temp, Quaternion.Euler(0, 0, 0));
		temp_car_tier.transform.parent = gameObject.transform;
		temp_car_tier.transform.localScale = new Vector3(scalefactor, scalefactor, scalefactor);
		temp_car_tier.transform.localPosition = rl_pos_temp;
		temp_car_tier.transform.localRotation = Quaternion.Euler(0, 0, 0);
		
		temp_car_tier = GameObject.Instantiate(carTiersPrefabs[tierIndex], rr_temp, Quaternion.Euler(0, 0, 0));
		temp_car_tier.transform.parent = gameObject.transform;
		temp_car_tier.transform.localScale = new Vector3(scalefactor, scalefactor, scalefactor);
		temp_car_tier.transform.localPosition = rr_pos_temp;
		temp_car_tier.transform.localRotation =  Quaternion.Euler(0, 180, 0);
		
		temp_car_tier = GameObject.Instantiate(carTiersPrefabs[tierIndex], fl_temp, Quaternion.Euler(0, 0, 0));
		temp_car_tier.transform.parent = gameObject.transform;
		temp_car_tier.transform.localScale = new Vector3(scalefactor, scalefactor, scalefactor);
		temp_car_tier.transform.localPosition = fl_pos_temp;
		temp_car_tier.transform.localRotation = Quaternion.Euler(0, 0, 0);
	}

	public virtual void setBodyPaint()
	{
		// The int overload of Random.Range excludes its upper bound, so only carPaints 0 to 7 can
		// be chosen.
		carBody_Renderer.material = carPaints[UnityEngine.Random.Range(0, 8)];
	}

	public virtual void setNumberPlate()
	{
		string numberPlate = PlayerPrefs.GetString("OpponentCarNumber", "AP 29 BB 1144");
		int carIndex = PlayerPrefs.GetInt("OpponentCarIndex", 0);

		// Car indexes 14 and 26 get the plate split onto two lines.
		if (carIndex == 14 || carIndex == 26)
		{
			numberPlate = getNumberAfterSplit(numberPlate);
		}

		rearNumberPlate.text = numberPlate;
	}

	/// <summary>
	/// Breaks after the sixth character: "AP 29 BB 1144" (13 characters) becomes "AP 29 " above "BB
	/// 1144". Strings of six characters or fewer come back unchanged.
	/// </summary>
	public virtual string getNumberAfterSplit(string num)
	{
		if (num.Length > 6)
		{
			int length = num.Length - 6;
			string first = num.Substring(0, 6);
			string second = num.Substring(6, length);
			num = (first + "\n") + second;
		}

		return num;
	}
}
