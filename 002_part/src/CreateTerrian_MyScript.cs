/*
 * Lays out an endless track ahead of the camera from a fixed pool of segments that are made once
 * and then moved. Start maps the saved atmosphere to one of three prefab sets, instantiates that
 * set inactive into the pool arrays, and places three segments. Each createNewTerrian call
 * advances terrianCount, lets the atmosphere's selector pick houses, a tunnel or a bridge from
 * that count, moves the piece to newpos and activates it, then steps newpos forward by
 * borderlength. DestroyTerrianOnCarPass calls createNewTerrian when a segment falls behind the
 * camera, so placement and recycling run in step.
 */
using UnityEngine;

[System.Serializable]
public class CreateTerrian_MyScript : MonoBehaviour
{
	/// <summary>
	/// Length of one segment along z; Start sets it to 90 whatever the inspector holds, and each
	/// placement moves newpos on by this much.
	/// </summary>
	public float borderlength;
	/// <summary>
	/// Where the next segment goes; pooled pieces are first instantiated here too, and
	/// createFencing and the tunnel and bridge getters read it.
	/// </summary>
	private	Vector3 newpos;
	/// <summary>
	/// Segments placed in the current cycle; the selectors reset it to 0 at 24, after which it
	/// counts up from 1 again.
	/// </summary>
	public int terrianCount;
	public int waterTerrianDivider;
	public int waterTerrian;
	public GameObject[] fencings_env;
	public int envpos;
	public string gameAtmosphere;

	/// <summary>
	/// Each set's initializer expects this prefab order: 0 a house (made four times), 1 and 2 the
	/// tunnel parts, 3 and 4 the bridge parts; entries past 4 get no pool slot.
	/// </summary>
	public GameObject[] day_env;
	public GameObject[] desert_env;
	public GameObject[] snow_env;
	public GameObject[] night_env;
	public GameObject[] rain_env;

	/// <summary>
	/// Sizes set in the constructor match the initializers: four houses, and two parts for each
	/// tunnel and each bridge.
	/// </summary>
	private GameObject[] day_houses_Pooled;
	private GameObject[] day_bridges_Pooled;
	private GameObject[] day_tunnels_Pooled;

	private GameObject[] snow_houses_Pooled;
	private GameObject[] snow_bridges_Pooled;
	private GameObject[] snow_tunnels_Pooled;

	private GameObject[] desert_houses_Pooled;
	private GameObject[] desert_bridges_Pooled;
	private GameObject[] desert_tunnels_Pooled;

	private GameObject fencing_Pooled;
	private GameObject currentEnvironment;

	/// <summary>
	/// Next house slot, 0 to 3, shared by all three house getters.
	/// </summary>
	private int house_env_index;
	private int tree2_env_index;
	private int buildings_env_index;

	private int desert1_env_index;
	private int deserthills_env_index;

	private int snowtree1_env_index;
	private int snowhouse_env_index;
	private int snowhillcont_env_index;
 
	/// <summary>
	/// The private pool arrays are not serialized, so the sizes set here survive Unity's
	/// deserialization; the public values set here are only defaults that the inspector can
	/// replace.
	/// </summary>
	public CreateTerrian_MyScript()
	{
		waterTerrianDivider = 10;
		waterTerrian = -1;
		envpos = 1;
		day_houses_Pooled = new GameObject[4];
		day_bridges_Pooled = new GameObject[2];
		day_tunnels_Pooled = new GameObject[2];

		snow_houses_Pooled = new GameObject[4];
		snow_bridges_Pooled = new GameObject[2];
		snow_tunnels_Pooled = new GameObject[2];

		desert_houses_Pooled = new GameObject[4];
		desert_bridges_Pooled = new GameObject[2];
		desert_tunnels_Pooled = new GameObject[2];
	}

	public virtual void Start()
	{
		// Only "Day", "Desert" and "Snow" have sets here and in createDefaultTerrian. Rain and
		// Night use the Day set, as DestroyTerrianOnCarPass expects of its junction at Night.
		gameAtmosphere = PlayerPrefs.GetString("Atmosphere", "Day");
		if (gameAtmosphere == "Rain" || gameAtmosphere == "Night") gameAtmosphere = "Day";

		// With 90 and the starting z of -35.255, the first three segments land at z -35.255,
		// 54.745 and 144.745.
		borderlength = 90;
		newpos = new Vector3(52.97629f, -1.455f, -35.255f);

		if (gameAtmosphere == "Day")
		{
			for (int i = 0; i < day_env.Length; i++)
				intitializeDayEnvironment(i);
		}
		else if(gameAtmosphere == "Desert")
		{
			for (int i = 0; i < desert_env.Length; i++)
				intitializeDesertEnvironment(i);
		}
		else if(gameAtmosphere == "Snow")
		{
			for (int i = 0; i < snow_env.Length; i++)
				intitializeSnowEnvironment(i);
		}
		
		// Three segments are placed up front; any later ones come only through createNewTerrian
		// calls made as segments are passed.
		for (int i = 0; i < 3; i++)
			createNewTerrian();
	}

	/// <summary>
	/// Called once per prefab index: index 0 fills all four house slots with separate instances,
	/// and indexes 1 to 4 fill one tunnel or bridge slot each, all inactive and turned 180° about y
	/// until placed.
	/// </summary>
	public virtual void intitializeDayEnvironment(int i)
	{
		GameObject gameobj = null;

		if (i == 0)
		{
			for (int k = 0; k < 4; k++)
			{
				gameobj = Object.Instantiate(day_env[i], newpos, Quaternion.Euler(0, 180, 0));
				gameobj.SetActive(false);
				day_houses_Pooled[k] = gameobj;
			}
		}
		else if (i == 1)
		{
			gameobj = Object.Instantiate(day_env[i], newpos, Quaternion.Euler(0, 180, 0));
			gameobj.SetActive(false);
			day_tunnels_Pooled[0] = gameobj;
		}
		else if (i == 2)
		{
			gameobj = Object.Instantiate(day_env[i], newpos, Quaternion.Euler(0, 180, 0));
			gameobj.SetActive(false);
			day_tunnels_Pooled[1] = gameobj;
		}
		else if (i == 3)
		{
			gameobj = Object.Instantiate(day_env[i], newpos, Quaternion.Euler(0, 180, 0));
			gameobj.SetActive(false);
			day_bridges_Pooled[0] = gameobj;
		}
		else if (i == 4)
		{
			gameobj = Object.Instantiate(day_env[i], newpos, Quaternion.Euler(0, 180, 0));
			gameobj.SetActive(false);
			day_bridges_Pooled[1] = gameobj;
		}
	}

	/// <summary>
	/// Same slot mapping as intitializeDayEnvironment, using desert_env.
	/// </summary>
	public virtual void intitializeDesertEnvironment(int i)
	{
		GameObject gameobj = null;

		if (i == 0)
		{
			for (int k = 0; k < 4; k++)
			{
				gameobj = Object.Instantiate(desert_env[i], newpos, Quaternion.Euler(0, 180, 0));
				gameobj.SetActive(false);
				desert_houses_Pooled[k] = gameobj;
			}
		}
		else if (i == 1)
		{
			gameobj = Object.Instantiate(desert_env[i], newpos, Quaternion.Euler(0, 180, 0));
			gameobj.SetActive(false);
			desert_tunnels_Pooled[0] = gameobj;
		}
		else if (i == 2)
		{
			gameobj = Object.Instantiate(desert_env[i], newpos, Quaternion.Euler(0, 180, 0));
			gameobj.SetActive(false);
			desert_tunnels_Pooled[1] = gameobj;
		}
		else if (i == 3)
		{
			gameobj = Object.Instantiate(desert_env[i], newpos, Quaternion.Euler(0, 180, 0));
			gameobj.SetActive(false);
			desert_bridges_Pooled[0] = gameobj;
		}
		else if (i == 4)
		{
			gameobj = Object.Instantiate(desert_env[i], newpos, Quaternion.Euler(0, 180, 0));
			gameobj.SetActive(false);
			desert_bridges_Pooled[1] = gameobj;
		}
	}

	/// <summary>
	/// Same slot mapping, using snow_env.
	/// </summary>
	public virtual void intitializeSnowEnvironment(int i)
	{
		GameObject gameobj = null;

		if (i == 0)
		{
			for (int k = 0; k < 4; k++)
			{
				gameobj = Object.Instantiate(snow_env[i], newpos, Quaternion.Euler(0, 180, 0));
				gameobj.SetActive(false);
				snow_houses_Pooled[k] = gameobj;
			}
		}
		else if (i == 1)
		{
			gameobj = Object.Instantiate(snow_env[i], newpos, Quaternion.Euler(0, 180, 0));
			gameobj.SetActive(false);
			snow_tunnels_Pooled[0] = gameobj;
		}
		else if (i == 2)
		{
			gameobj = Object.Instantiate(snow_env[i], newpos, Quaternion.Euler(0, 180, 0));
			gameobj.SetActive(false);
			snow_tunnels_Pooled[1] = gameobj;
		}
		else if (i == 3)
		{
			gameobj = Object.Instantiate(snow_env[i], newpos, Quaternion.Euler(0, 180, 0));
			gameobj.SetActive(false);
			snow_bridges_Pooled[0] = gameobj;
		}
		else if (i == 4)
		{
			gameobj = Object.Instantiate(snow_env[i], newpos, Quaternion.Euler(0, 180, 0));
			gameobj.SetActive(false);
			snow_bridges_Pooled[1] = gameobj;
		}
	}

	/// <summary>
	/// The count rises before the selector reads it, and newpos moves only after placement, so the
	/// tunnel and bridge getters see this segment's position rather than the next one.
	/// </summary>
	public virtual void createNewTerrian()
	{
		terrianCount++;
		createDefaultTerrian();
		newpos.z = newpos.z + borderlength;
	}

	public virtual void createDefaultTerrian()
	{
		if (gameAtmosphere == "Day")
			currentEnvironment = getDayEnvironment();
		else if (gameAtmosphere == "Desert")
			currentEnvironment = getDesertEnvironment();
		else if (gameAtmosphere == "Snow")
			currentEnvironment = getSnowEnvironment();
		
		// When the selector was a tunnel or bridge getter, the piece set here is the second part;
		// the getter has already placed the first.
		currentEnvironment.transform.position = newpos;
		currentEnvironment.SetActive(true);
	}

	/// <summary>
	/// Traced across calls, counts 1 to 10 give houses, 11 a tunnel, 12 to 22 houses and 23 a
	/// bridge; 24 resets to 0 and gives a house, so later cycles run eleven houses (24, then 1 to
	/// 10) before each tunnel.
	/// </summary>
	public virtual GameObject getDayEnvironment()
	{
		GameObject environment;
		if (terrianCount < 11)
		{
			environment = getDayHousesEnv();
		}
		else if (terrianCount < 12)
		{
			environment = getDayTunnelEnv();
		}
		else if (terrianCount < 23)
		{
			environment = getDayHousesEnv();
		}
		else if (terrianCount < 24)
		{
			environment = getDayBridgesEnv();
		}
		else
		{
			terrianCount = 0;
			environment = getDayHousesEnv();
		}

		return environment;
	}

	/// <summary>
	/// Same count pattern as getDayEnvironment, over the snow pools.
	/// </summary>
	public virtual GameObject getSnowEnvironment()
	{
		GameObject environment;
		if (terrianCount < 11)
		{
			environment = getSnowHousesEnv();
		}
		else if (terrianCount < 12)
		{
			environment = getSnowTunnelEnv();
		}
		else if (terrianCount < 23)
		{
			environment = getSnowHousesEnv();
		}
		else if (terrianCount < 24)
		{
			environment = getSnowBridgesEnv();
		}
		else
		{
			terrianCount = 0;
			environment = getSnowHousesEnv();
		}
		
		return environment;
	}

	/// <summary>
	/// Same count pattern, over the desert pools.
	/// </summary>
	public virtual GameObject getDesertEnvironment()
	{
		GameObject environment;
		if (terrianCount < 11)
		{
			environment = getDesertHousesEnv();
		}
		else if (terrianCount < 12)
		{
			environment = getDesertTunnelEnv();
		}
		else if (terrianCount < 23)
		{
			environment = getDesertHousesEnv();
		}
		else if (terrianCount < 24)
		{
			environment = getDesertBridgesEnv();
		}
		else
		{
			terrianCount = 0;
			environment = getDesertHousesEnv();
		}
		
		return environment;
	}

	/// <summary>
	/// The four houses are handed out round-robin, 0 to 3, so the same house moves again four
	/// houses later. house_env_index is shared by all three atmospheres.
	/// </summary>
	public virtual GameObject getDayHousesEnv()
	{
		GameObject env;
		
		if (house_env_index == 0)
		{
			house_env_index = 1;
			env = day_houses_Pooled[0];
		}
		else if (house_env_index == 1)
		{
			house_env_index = 2;
			env = day_houses_Pooled[1];
		}
		else if (house_env_index == 2)
		{
			house_env_index = 3;
			env = day_houses_Pooled[2];
		}
		else
		{
			house_env_index = 0;
			env = day_houses_Pooled[3];
		}

		return env;
	}

	/// <summary>
	/// Same round-robin as getDayHousesEnv, over the desert houses.
	/// </summary>
	public virtual GameObject getDesertHousesEnv()
	{
		GameObject env;
		
		if (house_env_index == 0)
		{
			house_env_index = 1;
			env = desert_houses_Pooled[0];
		}
		else if (house_env_index == 1)
		{
			house_env_index = 2;
			env = desert_houses_Pooled[1];
		}
		else if (house_env_index == 2)
		{
			house_env_index = 3;
			env = desert_houses_Pooled[2];
		}
		else
		{
			house_env_index = 0;
			env = desert_houses_Pooled[3];
		}
		
		return env;
	}

	/// <summary>
	/// Same round-robin, over the snow houses.
	/// </summary>
	public virtual GameObject getSnowHousesEnv()
	{
		GameObject env;
		
		if (house_env_index == 0)
		{
			house_env_index = 1;
			env = snow_houses_Pooled[0];
		}
		else if (house_env_index == 1)
		{
			house_env_index = 2;
			env = snow_houses_Pooled[1];
		}
		else if (house_env_index == 2)
		{
			house_env_index = 3;
			env = snow_houses_Pooled[2];
		}
		else
		{
			house_env_index = 0;
			env = snow_houses_Pooled[3];
		}
		
		return env;
	}

	/// <summary>
	/// Places and activates tunnel part 0 at newpos here, then returns part 1 so that
	/// createDefaultTerrian puts it at the same spot; both parts fill one segment.
	/// </summary>
	public virtual GameObject getDayTunnelEnv()
	{
		day_tunnels_Pooled[0].transform.position = newpos;
		day_tunnels_Pooled[0].SetActive(true);
		return day_tunnels_Pooled[1];
	}

	public virtual GameObject getDesertTunnelEnv()
	{
		desert_tunnels_Pooled[0].transform.position = newpos;
		desert_tunnels_Pooled[0].SetActive(true);
		return desert_tunnels_Pooled[1];
	}

	public virtual GameObject getSnowTunnelEnv()
	{
		snow_tunnels_Pooled[0].transform.position = newpos;
		snow_tunnels_Pooled[0].SetActive(true);
		return snow_tunnels_Pooled[1];
	}

	/// <summary>
	/// Two-part placement as in getDayTunnelEnv, using the bridge parts.
	/// </summary>
	public virtual GameObject getDayBridgesEnv()
	{
		day_bridges_Pooled[0].transform.position = newpos;
		day_bridges_Pooled[0].SetActive(true);
		return day_bridges_Pooled[1];
	}

	public virtual GameObject getDesertBridgesEnv()
	{
		desert_bridges_Pooled[0].transform.position = newpos;
		desert_bridges_Pooled[0].SetActive(true);
		return desert_bridges_Pooled[1];
	}

	public virtual GameObject getSnowBridgesEnv()
	{
		snow_bridges_Pooled[0].transform.position = newpos;
		snow_bridges_Pooled[0].SetActive(true);
		return snow_bridges_Pooled[1];
	}

	/// <summary>
	/// Puts the fencing 45 units behind newpos on z at height 0.1; for example, newpos.z 144.745
	/// gives a fence at z 99.745.
	/// </summary>
	public virtual void createFencing()
	{
		fencing_Pooled.transform.position = newpos;
		
		// transform.position returns a copy, so each axis change is read, edited and written back.
		Vector3 fencePosition = fencing_Pooled.transform.position;
		fencePosition.z = fencing_Pooled.transform.position.z - 45;
		fencing_Pooled.transform.position = fencePosition;
		
		fencePosition = fencing_Pooled.transform.position;
		fencePosition.y = 0.1f;
		fencing_Pooled.transform.position = fencePosition;
		
		fencing_Pooled.SetActive(true);
	}
}
