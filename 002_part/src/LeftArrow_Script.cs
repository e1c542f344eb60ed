/*
 * Turns touches on a two-arrow steering GUITexture into the player car's turn direction. Start
 * sizes the arrows from the screen height and places the texture. FixedUpdate hides the texture
 * once the car is dead and otherwise polls touches. Every result is written as "Left", "Right" or
 * "Straight" to turnDirection on the shared CarControl_MyScript instance.
 */
using UnityEngine;

[System.Serializable]
public class LeftArrow_Script : MonoBehaviour {
	
	public float left_topleft_x;
	public float left_topleft_y;
	
	
	public float left_topright_x;
	public float left_bottomleft_y;
	
	
	
	public float right_topleft_x;
	public float right_topleft_y;
	
	public float right_topright_x;
	public float right_bottomleft_y;
	
	public float btnsize;
	
	public LeftArrow_Script () {}
	
	public void Start () {

		// Integer division. Example: at 1080 px height btnsize is 154, which makes the left zone x
		// 77–231 and the right zone x 231–385, both spanning y 77–462.
		btnsize = (Screen.height/7);

		left_topleft_x = btnsize/2;
		left_topleft_y = btnsize/2;

		left_topright_x = btnsize+(btnsize/2);
		left_bottomleft_y = 3*btnsize;
		
		right_topleft_x = btnsize+(btnsize/2);
		right_topleft_y = btnsize/2;
		right_topright_x = 2*btnsize+(btnsize/2);
		right_bottomleft_y = 3*btnsize;

		Rect trArrowRect = new Rect(-Screen.width/2+btnsize/2,-Screen.height/2+btnsize/4, 2*btnsize, btnsize);
		GetComponent<GUITexture>().pixelInset = trArrowRect;
	
	}
	
	public void FixedUpdate () {


		// carControl_Instance must already be set, or this throws on every physics step.
		if (CarControl_MyScript.carControl_Instance.death){
					GetComponent<GUITexture>().enabled = false;
				}else{
					checkTouches();
				}
	
	}
	
	public void setTurnStrainght ()	{
		CarControl_MyScript.carControl_Instance.turnDirection = "Straight";
	}
	
	public void checkAndTurnLeft()	{
		
		CarControl_MyScript.carControl_Instance.turnDirection= "Left";
	}
	
	public void checkAndTurnRight()	{
		
		CarControl_MyScript.carControl_Instance.turnDirection = "Right";
	}
	
	
	/// <summary>
	/// Touches are handled in order, and each one overwrites the direction set by the previous one,
	/// so the last touch decides. A stationary touch inside the texture is tested against the zones
	/// using the newest touch in the list. A moving touch inside the texture leaves the direction
	/// unchanged. A lifted touch, a touch outside the texture, or no touch at all straightens the
	/// car.
	/// </summary>
	public void checkTouches(){
		  
		if(Input.touches.Length > 0){
			for (int i= 0; i< Input.touchCount; i++){
				if(GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position )){
					
					if(Input.GetTouch (i).phase == TouchPhase.Stationary){
						
						Touch touch = Input.touches[Input.touches.Length-1];
						
						if(touch.position.x>left_topleft_x && touch.position.x<left_topright_x && touch.position.y > left_topleft_y && touch.position.y <left_bottomleft_y){
							
							checkAndTurnLeft();
							
						}else if(touch.position.x>right_topleft_x && touch.position.x<right_topright_x && touch.position.y > right_topleft_y && touch.position.y <right_bottomleft_y){
							
							checkAndTurnRight();
							
						}else
							setTurnStrainght();
						
						
					}
					
					
					if(Input.GetTouch(i).phase == TouchPhase.Ended)
								setTurnStrainght();
								
				}else{
							setTurnStrainght();
						}
				
				
			}
			
			
		}else{
			
			setTurnStrainght();
		}
		
		
		
	}
	
}
