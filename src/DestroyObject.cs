using UnityEngine;

/// <summary>
/// With auto set, destroys its object destroyAfter seconds after it starts.
/// </summary>
public class DestroyObject : MonoBehaviour {
	
	public float destroyAfter;
	public bool auto;
	
	void Start () {
		if (auto)
		{
			Destroy(gameObject, destroyAfter);
		}
	}
}
