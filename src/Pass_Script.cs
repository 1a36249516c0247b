using UnityEngine;

public class Pass_Script : MonoBehaviour
{

		public GameObject sphere;
		
		
		// Update is called once per frame
		void Update ()
		{
				//checking the touches
				for (int i = 0; i < Input.touchCount; i++) {
						Touch touch = Input.touches [i];


		
						//checking the touches phase
						if (touch.phase == TouchPhase.Ended && this.GetComponent<GUITexture>().HitTest(touch.position)) {
								
								sphere.GetComponent<Sphere>().pressiPhonePassButton=true;
								break;
						} else{
								sphere.GetComponent<Sphere>().pressiPhonePassButton=false;
								
						}			

				}
		}


}
