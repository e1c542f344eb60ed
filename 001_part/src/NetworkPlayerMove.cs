using UnityEngine;

/// <summary>
/// On the networked car. The owner's copy sends where the car is and who drives it (name, icon and
/// platform); the other player's copy, tagged OpponentCar, follows what arrives and keeps those
/// details for RandomMatchmaker.
/// </summary>
[System.Serializable]
public class NetworkPlayerMove : MonoBehaviour {

	public bool receiveFirstUpdate = false;
	public string opponentName = "None";
	public string opponentIconUrl = "None";
	public string opponentPlatform = "None";

	void Awake(){
		if(!GetComponent<PhotonView>().isMine){
			gameObject.tag = "OpponentCar";
		}
	}

	void OnPhotonSerializeView(PhotonStream stream){
		if(stream.isWriting){
			stream.SendNext(transform.position);
			stream.SendNext(transform.rotation);
			stream.SendNext(PlayerPrefs.GetString("PlayerDisplayName","None"));
			// The same keys and platform names the icon scripts read on each platform.
			if(Application.platform == RuntimePlatform.IPhonePlayer){
				stream.SendNext(PlayerPrefs.GetString("IOSGameCenterPlayerId","None"));
				stream.SendNext("IOS");
			}else{
				stream.SendNext(PlayerPrefs.GetString("GooglePlayerIconUrl","None"));
				stream.SendNext(PlayerPrefs.GetString("AndroidMode","Google"));
			}
		}else{
			transform.position = (Vector3)stream.ReceiveNext();
			transform.rotation = (Quaternion)stream.ReceiveNext();
			opponentName = (string)stream.ReceiveNext();
			opponentIconUrl = (string)stream.ReceiveNext();
			opponentPlatform = (string)stream.ReceiveNext();
			receiveFirstUpdate = true;
		}
	}
}
