/*
 * Unlocks the desert level when the object named body enters this trigger, storing the result in
 * PlayerPrefs. While the GeniusThinkingScript on ai is enabled, entry picks one of three outcomes:
 * the msg2 message if any blend shape 0 to 10 is at 100, the unlock path if timer is at most 130
 * seconds, or the msg3 message otherwise. Each message is hidden three seconds later, and the lock
 * flag flips after the same delay, which updates the lock object and the finish-race objects.
 */
using UnityEngine;
using System.Collections;

public class unlockDesert : MonoBehaviour{
	
			public GameObject lok;
			
			public GameObject msg;
			public GameObject msg2;
			public GameObject msg3;
			public GameObject hideFinishRace;
			public GameObject hideFinishRace2;
			public GameObject ai;		
			public UnityEngine.Transform sherr;
        	public SkinnedMeshRenderer sRenderer;
			private float timer;
			
		
			void Start (){

			lok.	GetComponentInChildren<LevelReset>();
		
			sRenderer = sherr.GetComponentInChildren<SkinnedMeshRenderer>();
			
			
			UpdateLock();			
			}
			
		
			void  Update (){

				// Scaled time, so time spent while Time.timeScale is 0 does not count toward the
				// 130-second limit.
				timer += Time.deltaTime;
			}
		
			
		
			void  OnTriggerEnter ( Collider col  ){				
				if (col.gameObject.name == "body"){
				if (ai.GetComponent<GeniusThinkingScript>().enabled){
				
				if (sRenderer.GetBlendShapeWeight (0) == 100 || sRenderer.GetBlendShapeWeight (1) == 100 || sRenderer.GetBlendShapeWeight (2) == 100 || sRenderer.GetBlendShapeWeight (3) == 100 || sRenderer.GetBlendShapeWeight (4) == 100 || sRenderer.GetBlendShapeWeight (5) == 100 || sRenderer.GetBlendShapeWeight (6) == 100 || sRenderer.GetBlendShapeWeight (7) == 100 || sRenderer.GetBlendShapeWeight (8) == 100 || sRenderer.GetBlendShapeWeight (9) == 100 ||sRenderer.GetBlendShapeWeight (10) == 100){

				msg2.SetActive(true);
				unlockDstError();
				
				}else if (timer <= 130){				
				msg.SetActive(true);
				unlockDst();
				FlipLock();
				
				}else{
				msg3.SetActive(true);
				unlockDstError2();
				}
				}
				}
			}

			public void unlockDst(){
			StartCoroutine(showUnlockmsg());
			}
			
			public void unlockDstError(){
			StartCoroutine(showUnlockmsg2());
			}
			
			public void unlockDstError2(){
			StartCoroutine(showUnlockmsg3());
			}			
			
			
    		public bool DesertLocked
			   {
			     get {
			       // Defaults to 1, so the desert reads as locked until the key is first written
			       // with 0.
			       return PlayerPrefs.GetInt ("Desert locked", 1) != 0;
			     }
			     set {
			       PlayerPrefs.SetInt ("Desert locked", value? 1 : 0);
			       UpdateLock ();
			     }
			   }


    		void UpdateLock()
			   {
			    if (DesertLocked) {
					lok.SetActive(true);
			    	} else {
			     	lok.SetActive(false);
					hideFinishRace.SetActive(false);
					hideFinishRace2.SetActive(false);
			     }
			   }

			public void FlipLock() {
	
			StartCoroutine(FlipLockLater());
			
			}
		
			
			IEnumerator  FlipLockLater (){
			yield return new WaitForSeconds (3);
			// Goes through the setter, which saves the flag and calls UpdateLock.
			DesertLocked = !DesertLocked;
			}
			
			
			IEnumerator  showUnlockmsg (){
			yield return new WaitForSeconds (3);
			msg.SetActive(false);
			}
			
			IEnumerator  showUnlockmsg2 (){			
			yield return new WaitForSeconds (3);			
			msg2.SetActive(false);			
			}
			
			IEnumerator  showUnlockmsg3 (){			
			yield return new WaitForSeconds (3);			
			msg3.SetActive(false);			
			}
			
}
