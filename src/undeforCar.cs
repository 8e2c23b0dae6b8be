/*
 * Resets the car mesh's deformation by setting blend shapes 0 through 10 to weight 0 on the
 * SkinnedMeshRenderer that Start finds under sherr.
 */
using UnityEngine;

public class undeforCar : MonoBehaviour{
	

		public UnityEngine.Transform sherr;
        public SkinnedMeshRenderer sRenderer;
		private float lastOkTime;
		
		
void Start(){

sRenderer = sherr.GetComponentInChildren<SkinnedMeshRenderer>();

		}


/// <summary>
/// unlockDesert checks these same eleven indices for a weight of exactly 100.
/// </summary>
public void car2()
{
sRenderer.SetBlendShapeWeight (0, 0);
sRenderer.SetBlendShapeWeight (1, 0);
sRenderer.SetBlendShapeWeight (2, 0);
sRenderer.SetBlendShapeWeight (3, 0);
sRenderer.SetBlendShapeWeight (4, 0);
sRenderer.SetBlendShapeWeight (5, 0);
sRenderer.SetBlendShapeWeight (6, 0);
sRenderer.SetBlendShapeWeight (7, 0);
sRenderer.SetBlendShapeWeight (8, 0);
sRenderer.SetBlendShapeWeight (9, 0);
sRenderer.SetBlendShapeWeight (10, 0);

}


}
