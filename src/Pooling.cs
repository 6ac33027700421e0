/*
 * Keeps reusable instances of thirteen prefabs so that game pieces and effects are recycled
 * instead of being created and destroyed. Awake prebuilds PooledAmount inactive copies of each
 * prefab, or 40 for the bang effect, then publishes itself as Manager. Each Create method borrows
 * the first inactive instance from its list and grows the list when allowed. An object returns to
 * the pool simply by being deactivated.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pooling : MonoBehaviour {

	public static Pooling Manager;

	/// <summary>
	/// Prefabs set in the inspector. Each one is cloned into the matching list below.
	/// </summary>
	public GameObject PooledBox;
	public GameObject PooledCircle;
	public GameObject PooledTringle;
	public GameObject PooledBlackHole;
	public GameObject PooledBomb;
	public GameObject PooledBomb2;
	public GameObject PooledBangEffect;
	public GameObject PooledRedBomb;
	public GameObject PooledGreenPlus;
	public GameObject PooledRedPlus;
	public GameObject PooledRedBomb2;
	public GameObject PooledLaserStarter;
	public GameObject PooledBallAdder;

	/// <summary>
	/// Per-prefab pools holding both active and inactive instances. An instance is free when it is
	/// not active in the hierarchy.
	/// </summary>
	public List<GameObject> PooledBoxObjects;
	public List<GameObject> PooledCircleObjects;
	public List<GameObject> PooledTringleObjects;
	public List<GameObject> PooledBlackHoleObjects;
	public List<GameObject> PooledBombObjects;
	public List<GameObject> PooledBomb2Objects;
	public List<GameObject> PooledBangEffectObjects;
	public List<GameObject> PooledRedBombObjects;
	public List<GameObject> PooledRedPlusObjects;
	public List<GameObject> PooledGreenPlusObjects;
	public List<GameObject> PooledRedBomb2Objects;
	public List<GameObject> PooledLaserStarterObjects;
	public List<GameObject> PooledBallAdderObjects;

	/// <summary>
	/// Prebuilt count for every pool except the bang effect, which Awake fixes at 40.
	/// </summary>
	public int PooledAmount;
	/// <summary>
	/// When false, an exhausted pool makes CreateObject return null instead of instantiating.
	/// </summary>
	public bool CanGrowUp = true;

	/// <summary>
	/// The lists must exist before InitializePoolObject fills them, and every prefab must be
	/// assigned, since Instantiate needs a source object.
	/// </summary>
	void Awake() {
		PooledBoxObjects = new List<GameObject>();
		PooledCircleObjects = new List<GameObject>();
		PooledTringleObjects = new List<GameObject>();
		PooledBlackHoleObjects = new List<GameObject>();
		PooledBombObjects = new List<GameObject>();
		PooledBomb2Objects = new List<GameObject>();
		PooledRedBombObjects = new List<GameObject>();
		PooledBangEffectObjects = new List<GameObject>();
		PooledRedPlusObjects = new List<GameObject>();
		PooledGreenPlusObjects = new List<GameObject>();
		PooledGreenPlusObjects = new List<GameObject>();
		PooledRedBomb2Objects = new List<GameObject>();
		PooledLaserStarterObjects = new List<GameObject>();
		PooledBallAdderObjects = new List<GameObject>();

		// The final false makes every prebuilt instance start inactive and therefore free.
		InitializePoolObject(PooledBoxObjects,PooledBox,PooledAmount,false);
		InitializePoolObject(PooledCircleObjects,PooledCircle,PooledAmount,false);
		InitializePoolObject(PooledTringleObjects,PooledTringle,PooledAmount,false);
		InitializePoolObject(PooledBlackHoleObjects,PooledBlackHole,PooledAmount,false);
		InitializePoolObject(PooledBombObjects,PooledBomb,PooledAmount,false);
		InitializePoolObject(PooledBomb2Objects,PooledBomb2,PooledAmount,false);
		InitializePoolObject(PooledRedBombObjects,PooledRedBomb,PooledAmount,false);
		InitializePoolObject(PooledBangEffectObjects,PooledBangEffect,40,false);
		InitializePoolObject(PooledGreenPlusObjects,PooledGreenPlus,PooledAmount,false);
		InitializePoolObject(PooledRedPlusObjects,PooledRedPlus,PooledAmount,false);
		InitializePoolObject(PooledRedBomb2Objects,PooledRedBomb2,PooledAmount,false);
		InitializePoolObject(PooledLaserStarterObjects,PooledLaserStarter,PooledAmount,false);
		InitializePoolObject(PooledBallAdderObjects,PooledBallAdder,PooledAmount,false);

		// Manager is set only after all pools are filled, so another script reading it in its own
		// Awake may still see null.
		Manager = this;
	}

	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Clones the prefab _PoolCount times and appends each clone with the requested active state. A
	/// count of 0 or less adds nothing.
	/// </summary>
	public void InitializePoolObject(List<GameObject> _List, GameObject _CreationObject, int _PoolCount, bool _Active) {
		for(int i=0; i<_PoolCount; i++) {
			GameObject __GameObject = (GameObject)Instantiate(_CreationObject);

			if(_Active) {
				__GameObject.SetActive(true);
			} else {
				__GameObject.SetActive(false);
			}
	
			_List.Add(__GameObject);
		}
	}

	/// <summary>
	/// Takes a Vector2. The object is placed at z 0 and activated, so it stays out of the free set
	/// until it is deactivated again.
	/// </summary>
	public GameObject CreateBox(Vector2 _Coordinate) {
		GameObject __GameObject = null;
		__GameObject = CreateObject(PooledBoxObjects,PooledBox);
		__GameObject.transform.position = new Vector3(_Coordinate.x,_Coordinate.y,0);
		__GameObject.SetActive(true);
		return __GameObject;
	}	

	/// <summary>
	/// The z of the argument is discarded: (3, 4, 7) places the circle at (3, 4, 0).
	/// </summary>
	public GameObject CreateCircle(Vector3 _Coordinate) {
		GameObject __GameObject = null;
		__GameObject = CreateObject(PooledCircleObjects,PooledCircle);
		__GameObject.transform.position = new Vector3(_Coordinate.x,_Coordinate.y,0);
		__GameObject.SetActive(true);
		return __GameObject;
	}	

	public GameObject CreateTringle(Vector3 _Coordinate) {
		GameObject __GameObject = null;
		__GameObject = CreateObject(PooledTringleObjects,PooledTringle);
		__GameObject.transform.position = new Vector3(_Coordinate.x,_Coordinate.y,0);
		__GameObject.SetActive(true);
		return __GameObject;
	}	

	public GameObject CreateBalckHole(Vector3 _Coordinate) {
		GameObject __GameObject = null;
		__GameObject = CreateObject(PooledBlackHoleObjects,PooledBlackHole);
		__GameObject.transform.position = new Vector3(_Coordinate.x,_Coordinate.y,0);
		__GameObject.SetActive(true);
		return __GameObject;
	}	

	public GameObject CreateBomb(Vector3 _Coordinate) {
		GameObject __GameObject = null;
		__GameObject = CreateObject(PooledBombObjects,PooledBomb);
		__GameObject.transform.position = new Vector3(_Coordinate.x,_Coordinate.y,0);
		__GameObject.SetActive(true);
		return __GameObject;
	}	

	public GameObject CreateBomb2(Vector3 _Coordinate) {
		GameObject __GameObject = null;
		__GameObject = CreateObject(PooledBomb2Objects,PooledBomb2);
		__GameObject.transform.position = new Vector3(_Coordinate.x,_Coordinate.y,0);
		__GameObject.SetActive(true);
		return __GameObject;
	}	

	public GameObject CreateRedBomb(Vector3 _Coordinate) {
		GameObject __GameObject = null;
		__GameObject = CreateObject(PooledRedBombObjects,PooledRedBomb);
		__GameObject.transform.position = new Vector3(_Coordinate.x,_Coordinate.y,0);
		__GameObject.SetActive(true);
		return __GameObject;
	}	

	public GameObject CreateRedBomb2(Vector3 _Coordinate) {
		GameObject __GameObject = null;
		__GameObject = CreateObject(PooledRedBomb2Objects,PooledRedBomb2);
		__GameObject.transform.position = new Vector3(_Coordinate.x,_Coordinate.y,0);
		__GameObject.SetActive(true);
		return __GameObject;
	}	

	/// <summary>
	/// Unlike the other Create methods, this one leaves position and activation to the caller.
	/// Until something activates the instance, a second call returns the same one.
	/// </summary>
	public cBangEffectScript CreateBangEffect(Vector3 _Coordinate) {
		GameObject __GameObject = null;
		__GameObject = CreateObject(PooledBangEffectObjects,PooledBangEffect);
		return __GameObject.GetComponent<cBangEffectScript>();
	}
	
	public GameObject CreateGreenPlus(Vector3 _Coordinate) {
		GameObject __GameObject = null;
		__GameObject = CreateObject(PooledGreenPlusObjects,PooledGreenPlus);
		__GameObject.transform.position = new Vector3(_Coordinate.x,_Coordinate.y,0);
		__GameObject.SetActive(true);
		return __GameObject;
	}	

	public GameObject CreateRedPlus(Vector3 _Coordinate) {
		GameObject __GameObject = null;
		__GameObject = CreateObject(PooledRedPlusObjects,PooledRedPlus);
		__GameObject.transform.position = new Vector3(_Coordinate.x,_Coordinate.y,0);
		__GameObject.SetActive(true);
		return __GameObject;
	}	

	public GameObject CreateLaserStarter(Vector3 _Coordinate) {
		GameObject __GameObject = null;
		__GameObject = CreateObject(PooledLaserStarterObjects,PooledLaserStarter);
		__GameObject.transform.position = new Vector3(_Coordinate.x,_Coordinate.y,0);
		__GameObject.SetActive(true);
		return __GameObject;
	}	

	/// <summary>
	/// Takes a Vector2 like CreateBox. The other Create methods take a Vector3.
	/// </summary>
	public GameObject CreateBallAdder(Vector2 _Coordinate) {
		GameObject __GameObject = null;
		__GameObject = CreateObject(PooledBallAdderObjects,PooledBallAdder);
		__GameObject.transform.position = new Vector3(_Coordinate.x,_Coordinate.y,0);
		__GameObject.SetActive(true);
		return __GameObject;
	}	


	/// <summary>
	/// Linear search from index 0 for the first inactive instance, so earlier instances are reused
	/// first.
	/// </summary>
	GameObject CreateObject(List<GameObject> _List, GameObject _CreationObject) {
		for(int i=0; i<_List.Count; i++) {
			// activeInHierarchy is also false for an active object under an inactive parent, and
			// such an object counts as free here.
			if(_List[i].activeInHierarchy == false) {
				return _List[i];
			}
		}

		// Growth clones the prefab once per miss, so the pool size tracks the peak number of
		// objects active at once. The new clone is returned inactive for the caller to activate.
		if(CanGrowUp) {
			GameObject __GameObject = (GameObject)Instantiate(_CreationObject);
			__GameObject.SetActive(false);
			_List.Add(__GameObject);
			return __GameObject;
		} else {
			return null;
		}
	}
}
