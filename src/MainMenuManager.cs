using UnityEngine;

public class MainMenuManager : MonoBehaviour {
	public GameObject[] DolphinStartPositions;   //this array holds the starting positions for the dolphin
	public GameObject[] DolphinPaths;  //this array holds the paths for the dolphin
	public Transform[] GetPath(Transform Parent, Transform[] childs){
		// Returns direct children only, in hierarchy order; the childs argument is replaced, not
		// filled.
		childs = new Transform[Parent.childCount];
		for(int i =0; i < Parent.childCount; i++){
			childs[i] = Parent.GetChild(i);
		}
		return childs;
	}
}
