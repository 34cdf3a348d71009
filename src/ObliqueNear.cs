/*
 * Before the camera culls each frame, replaces its projection with an oblique one. The near clip
 * plane becomes the horizontal plane through the plane Transform's position, with the normal
 * facing world down. Only that Transform's position is used, not its rotation.
 */
using UnityEngine;

[System.Serializable]
public class ObliqueNear : MonoBehaviour {
	public Transform plane ;

	public virtual Matrix4x4 CalculateObliqueMatrix ( Matrix4x4 projection , Vector4 clipPlane  ){
		// Finds the clip-space corner opposite the plane and scales the plane so that corner meets
		// the far plane; indices 2, 6, 10 and 14 form the projection's third row.
		Vector4 q = projection.inverse * new Vector4(Mathf.Sign(clipPlane.x), Mathf.Sign(clipPlane.y), 1.0f, 1.0f);
		Vector4 c = clipPlane * (2.0f / (Vector4.Dot (clipPlane,q)));
	
		projection[2] = c.x - projection[3];
		projection[6] = c.y - projection[7];
		projection[10] = c.z - projection[11];
		projection[14] = c.w - projection[15];

		return projection;
	}

	public virtual void  OnPreCull (){
		Matrix4x4 projection = this.camera.projectionMatrix;
		Matrix4x4 viewMatrix = this.camera.worldToCameraMatrix;

		//convert world space plane into camera space plane
		Vector3 cpos  = viewMatrix.MultiplyPoint( plane.position );
		Vector3 cnormal  =viewMatrix.MultiplyVector( -Vector3.up).normalized;

		Vector4 cplane = new Vector4();
		cplane =  cnormal;
		// Setting w to minus dot(n, p) makes the plane pass through the camera-space point.
		cplane.w = -Vector3.Dot(cnormal, cpos);

		this.camera.projectionMatrix = CalculateObliqueMatrix(projection, cplane);
	}
}
