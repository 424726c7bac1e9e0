/*
 * Switches the stadium between looks indexed 0 to 2 and toggles its lens flares. changeStadium
 * picks the skybox, fog and flare layout for the index, then swaps the wall, audience and board
 * textures. Looks 0 and 1 use fog and a single flare; look 2 turns fog off and adds a second flare
 * from lens_pf. The same index is used across every array.
 */
using UnityEngine;

public class Cstadium : MonoBehaviour {
	
	public Transform sideWall;
	public Transform frontWall;
	public Transform audi;
	public Transform board;
	public Texture[] sideWall_Texture;
	public Texture[] frontWall_Texture;
	public Texture[] audi_Texture;
	public Texture[] board_Texture;
	
	public Material[] skyMat;
	
	public Transform lens_1; 
	public Transform lens_2; 
	public Transform lens_pf;
	
	// Use this for initialization
	void Start () {
		
	}
	/// <summary>
	/// lens_2 exists only after look 2 has been set up, so it is null-checked.
	/// </summary>
	public void stadiumLight(bool res){
		if( res == true ){
			lens_1.gameObject.SetActive(true);
			if(lens_2 != null){
				lens_2.gameObject.SetActive(true);
			}
		}else{
			lens_1.gameObject.SetActive(false);
			if(lens_2 != null){
				lens_2.gameObject.SetActive(false);
			}
		}
	}
	public void changeStadium(int num){
		RenderSettings.skybox = skyMat[num];
		if( num == 0 ){//주간
			if(lens_2 != null){
				Destroy( lens_2.gameObject );
			}
			RenderSettings.fog = true;
			RenderSettings.fogDensity = 0.005f;
			RenderSettings.fogColor = new Color( 82f/255f, 67f/255f, 34f/255f );
			lens_1.position = new Vector3(-86f, 75f, -240f);
			LensFlare LF = lens_1.GetComponent<LensFlare>();
			LF.brightness = 0.55f;
		}else if(num == 1){
			if(lens_2 != null){
				Destroy( lens_2.gameObject );
			}
			RenderSettings.fog = true;
			RenderSettings.fogDensity = 0.002f;
			RenderSettings.fogColor = new Color(205f/255f, 232f/255f, 235f/255f);
			lens_1.position = new Vector3(-86f, 75f, -240f);
			LensFlare LF = lens_1.GetComponent<LensFlare>();
			LF.brightness = 0.5f;
		}else if(num == 2){
			RenderSettings.fog = false;
			lens_1.position = new Vector3(-112f, 80f, -197f);
			LensFlare LF = lens_1.GetComponent<LensFlare>();
			LF.brightness = 0.8f;
			// An existing lens_2 is reused, so repeated calls to look 2 do not stack flares.
			if(lens_2 == null){
				lens_2 = Instantiate(lens_pf) as Transform;
			}
			lens_2.position = new Vector3(103f, 80f, -197f);
		}
		// Assigning to sharedMaterial changes every renderer that shares the material, not just
		// this object.
		sideWall.renderer.sharedMaterial.mainTexture = sideWall_Texture[num];
		frontWall.renderer.sharedMaterial.mainTexture = frontWall_Texture[num];
		audi.renderer.sharedMaterial.mainTexture = audi_Texture[num];
		board.renderer.sharedMaterial.mainTexture = board_Texture[num];
	}
}
