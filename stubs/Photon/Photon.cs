// Stand-in for Photon Unity Networking (PUN classic 1.x), written for this project from the
// scripts' calls. It runs in this process and calls no address: it answers as a game server with
// no other player would (the region's master server connects, no random room is open, a room is
// created), and delivers its callbacks by name to every script of the scene, one frame later, as
// PUN's handler does. A host brings a second player into the room, sends its car's updates and
// drops it with the OtherPlayer* calls, which PUN does not have.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour { }

	// The callbacks a script may override; PUN still finds them by name on the script's class.
	public class PunBehaviour : Photon.MonoBehaviour
	{
		public virtual void OnConnectedToMaster() { }
		public virtual void OnJoinedLobby() { }
		public virtual void OnJoinedRoom() { }
		public virtual void OnPhotonPlayerConnected(PhotonPlayer newPlayer) { }
		public virtual void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer) { }
		public virtual void OnConnectionFail(DisconnectCause cause) { }
		public virtual void OnDisconnectedFromPhoton() { }
		public virtual void OnFailedToConnectToPhoton(DisconnectCause cause) { }
	}
}

public enum CloudRegionCode { asia, us }

// Why a connection ended; the stand-in's connections never fail.
public enum DisconnectCause { }

public class PhotonPlayer { }

public class RoomOptions
{
	public bool isVisible = true;
	public int maxPlayers;
}

public class TypedLobby
{
	public static readonly TypedLobby Default = new TypedLobby();
}

// A networked object's view; isMine tells whether this client instantiated it.
public class PhotonView : Photon.MonoBehaviour
{
	public bool isMine { get; internal set; }
}

// What an object's OnPhotonSerializeView writes for its copies on the other clients, or reads
// there, in the same order.
public class PhotonStream
{
	readonly List<object> values;
	int next;

	public PhotonStream(bool isWriting, object[] values)
	{
		this.isWriting = isWriting;
		this.values = new List<object>(values);
	}

	public bool isWriting { get; private set; }

	public void SendNext(object value) { values.Add(value); }

	public object ReceiveNext() { return values[next++]; }
}

public static class PhotonNetwork
{
	// The prefabs PhotonNetwork.Instantiate may create, by name (Unity would load them from Resources).
	public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	static readonly Queue<Action> incoming = new Queue<Action>();
	static UnityEngine.MonoBehaviour handler;
	static PhotonPlayer otherPlayer;
	static GameObject otherCar;

	public static bool connected { get; private set; }

	public static string ServerAddress { get; private set; } = "";

	internal static void Reset()
	{
		prefabs.Clear();
		incoming.Clear();
		handler = null;
		connected = false;
		ServerAddress = "";
		otherPlayer = null;
		otherCar = null;
	}

	public static bool ConnectToRegion(CloudRegionCode region, string gameVersion)
	{
		ServerAddress = region + " master (in process)";
		Later(() =>
		{
			connected = true;
			Send("OnConnectedToMaster");
		});
		return true;
	}

	// No other player has a room open, so a random join always fails.
	public static bool JoinRandomRoom()
	{
		Later(() => Send("OnPhotonRandomJoinFailed", new object[] { (short)32760, "No match found" }));
		return true;
	}

	// No room of that name exists: it is created and this client joins it.
	public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		Later(() => Send("OnJoinedRoom"));
		return true;
	}

	public static void Disconnect()
	{
		connected = false;
		Later(() => Send("OnDisconnectedFromPhoton"));
	}

	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
	{
		return Spawn(prefabName, position, rotation, true);
	}

	// Host side: a second player comes into the room and instantiates its car, the named prefab,
	// whose copy here is not ours.
	public static void OtherPlayerJoins(string carPrefab)
	{
		Later(() =>
		{
			otherPlayer = new PhotonPlayer();
			Send("OnPhotonPlayerConnected", otherPlayer);
			otherCar = Spawn(carPrefab, Vector3.zero, Quaternion.identity, false);
		});
	}

	// Host side: the second player's car sends an update, the values its OnPhotonSerializeView wrote.
	public static void OtherPlayerSends(params object[] values)
	{
		Later(() => otherCar.SendMessage("OnPhotonSerializeView", new PhotonStream(false, values)));
	}

	// Host side: the second player leaves the room, and its car with it.
	public static void OtherPlayerLeaves()
	{
		Later(() =>
		{
			UnityEngine.Object.Destroy(otherCar);
			Send("OnPhotonPlayerDisconnected", otherPlayer);
		});
	}

	static GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation, bool mine)
	{
		GameObject prefab;
		if (!prefabs.TryGetValue(prefabName, out prefab))
		{
			Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Verify the Prefab is in a Resources folder.");
			return null;
		}
		// Set on the prefab before the copy, so the copy's Awake already knows its owner.
		prefab.GetComponent<PhotonView>().isMine = mine;
		return (GameObject)UnityEngine.Object.Instantiate(prefab, position, rotation);
	}

	static void Send(string callback, object value = null)
	{
		foreach (GameObject go in Host.SceneObjects())
			go.SendMessage(callback, value, SendMessageOptions.DontRequireReceiver);
	}

	static void Later(Action action)
	{
		if (handler == null)
		{
			GameObject go = new GameObject("PhotonMono");
			UnityEngine.Object.DontDestroyOnLoad(go);
			handler = go.AddComponent<UnityEngine.MonoBehaviour>();
			handler.StartCoroutine(Dispatch());
		}
		incoming.Enqueue(action);
	}

	// Each frame, what arrived since the last one is delivered; answers to it come a frame later.
	static IEnumerator Dispatch()
	{
		while (true)
		{
			yield return null;
			for (int n = incoming.Count; n > 0; n--) incoming.Dequeue()();
		}
	}
}
