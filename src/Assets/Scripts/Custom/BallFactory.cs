/*
 * Spawns a ball: loads the prefab named by GameGraph.BallType from Resources, places it at (_X,
 * _Y) with the GameGraph object's rotation, then sets its Rigidbody2D mass and uniform scale.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class BallFactory : UnityEngine.Object
{
    public static GameObject CreateBall(float _X, float _Y, float _Weight, float _Scale)
    {
        GameObject _ObjectPref = Resources.Load(GameGraph.BallType.PrefabName, typeof(GameObject)) as GameObject;
        GameObject _GameObject = Instantiate(_ObjectPref, new Vector3(_X, _Y), GameGraph.Instance.transform.rotation) as GameObject;

        Rigidbody2D _Rigidbody2D = _GameObject.GetComponent<Rigidbody2D>();

        _Rigidbody2D.mass = _Weight;
        _GameObject.transform.localScale = new Vector3(_Scale, _Scale, _Scale);

        return _GameObject;
    }
}
