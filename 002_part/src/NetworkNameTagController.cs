using UnityEngine;

/// <summary>
/// Colours the tag by type and shows it only within a distance that depends on the type.
/// </summary>
public class NetworkNameTagController : MonoBehaviour {
	// Name tag types
	public enum NameTagTypes
	{
		None = 0,
		IsAllyTarget = 1,
		IsGroupTarget = 2,
		IsEnemyTarget = 3,
		IsClanTarget = 4
	}
	
	[System.NonSerialized]
	public NameTagTypes nameTagType;
	Transform target;
	float dist;
	
	public int distanceToSee = 500;
	
	/// <summary>
	/// Starts at GameManager.playerSeeDistance. It changes only together with a colour change.
	/// </summary>
	int _distanceToSee = 500;
	float updateFrequency = 1;
	float lastTime = -1;
		
	// Start is called on initialization
	void Start(){
		_distanceToSee = GameManager.playerSeeDistance;
		
		if(GameObject.FindWithTag("Player") != null){
			GameObject target1 = GameObject.FindWithTag("Player");
			target = target1.transform;
		}else if(GameObject.FindWithTag("TemporaryPlayer") != null){
			GameObject target2 = GameObject.FindWithTag("TemporaryPlayer");
			target = target2.transform;
		}
	}
	
	public void UpdateTags(){
	}
	
	void Update(){
		
		// With type None, the tag keeps whatever colour and visibility it last had.
		if(nameTagType != NameTagTypes.None){
			//if its time to update
			if (Time.time > lastTime + 1/(1 + updateFrequency * GameManager.cachedGameQuality)){
				if(nameTagType == NameTagTypes.IsAllyTarget){
					//change the material only when a new (different) color is set
					if(renderer.material.color != ColorsCustom.cyanBright){
						renderer.material.color = ColorsCustom.cyanBright;
						_distanceToSee = distanceToSee;
					}
				}else if(nameTagType == NameTagTypes.IsEnemyTarget){
					//change the material only when a new (different) color is set
					if(renderer.material.color != ColorsCustom.redBright){
						renderer.material.color = ColorsCustom.redBright;
						_distanceToSee = 15;
					}
				}else if(nameTagType == NameTagTypes.IsClanTarget){
					//change the material only when a new (different) color is set
					if(renderer.material.color != ColorsCustom.orangeBright){
						renderer.material.color = ColorsCustom.orangeBright;
						_distanceToSee = 1000;
					}
				}else if(nameTagType == NameTagTypes.IsGroupTarget){
					//change the material only when a new (different) color is set
					if(renderer.material.color != ColorsCustom.greenBright){
						renderer.material.color = ColorsCustom.greenBright;
						_distanceToSee = 1000;
					}
				}
	
	
				//makes the text plane always look at the camera
				transform.LookAt( 2 * transform.position - Camera.main.transform.position );
						
				//calculate distance
				dist = Vector3.Distance(Camera.main.transform.position, transform.position);
				
				if(dist < _distanceToSee){
					if(!renderer.enabled){
						//enable the tag renderer
						renderer.enabled = true;
					}
				}else{
					if(renderer.enabled){
						renderer.enabled = false;
					}
				}
				
				lastTime = Time.time;
			}
		}
	}
}
