using UnityEngine;

// The skid-mark and smoke half of SkidMark_MyScript: like the skid sound, one mark and one smoke
// per rear wheel at a time, made where the prefab sits on the car and removed when the skid ends.
public partial class SkidMark_MyScript {
	private GameObject leftSkid_GO ;
	private GameObject leftSmoke_GO ;
	private GameObject rightSkid_GO ;
	private GameObject rightSmoke_GO ;

	void checkAndCreateLeftSkidAndSmoke (){
		if( leftSkid_GO == null ){
			leftSkid_GO = createOnCar( R_LeftSkid );
			leftSmoke_GO = createOnCar( R_LeftSmoke );
		}
	}

	void checkAndCreateRightSkidAndSmoke (){
		if( rightSkid_GO == null ){
			rightSkid_GO = createOnCar( R_RightSkid );
			rightSmoke_GO = createOnCar( R_RightSmoke );
		}
	}

	void checkAndDestroyLeftSkidAndSmoke (){
		if( leftSkid_GO != null ){
			Destroy( leftSkid_GO );
			Destroy( leftSmoke_GO );
		}
	}

	void checkAndDestroyRightSkidAndSmoke (){
		if( rightSkid_GO != null ){
			Destroy( rightSkid_GO );
			Destroy( rightSmoke_GO );
		}
	}

	GameObject createOnCar ( GameObject prefab ){
		GameObject go = Instantiate( prefab , car.transform.position , car.transform.rotation );
		go.transform.parent = car.transform;
		go.transform.localPosition = prefab.transform.localPosition;
		return go;
	}
}
