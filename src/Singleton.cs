/*
 * Base class giving each component type T one shared Instance. The first read uses any T in the
 * scene; otherwise it finds or creates a GameObject named after the type and adds T. The result is
 * cached in a static field until OnApplicationQuit clears it.
 */
using UnityEngine;

public abstract class Singleton<T> : MonoBehaviour where T : Component {

	private static T _instance;
	
	public static T Instance {
		get {
			if (_instance == null) {
				_instance = (T)FindObjectOfType(typeof(T));
				
				if (_instance == null) {
					string objectName = typeof(T).ToString();
					GameObject holder = GameObject.Find(objectName);
					
					if (holder == null) {
						holder = new GameObject();
						holder.name = objectName;
					}
					
					_instance = holder.AddComponent<T>();
				}
			}
			
			return _instance;
		}
	}
	
	public virtual void OnApplicationQuit(){
		_instance = null;
	}
	
	/// <summary>
	/// Parents this object under the named GameObject, creating that object if none exists; a null
	/// name changes nothing.
	/// </summary>
	protected void SetParent(string parentGOName){
		if (parentGOName != null) {
			GameObject parentObject = GameObject.Find(parentGOName);
			
			if (parentObject == null) {
				parentObject = new GameObject();
				parentObject.name = parentGOName;
			}
			
			transform.parent = parentObject.transform;
		}
	}
}
