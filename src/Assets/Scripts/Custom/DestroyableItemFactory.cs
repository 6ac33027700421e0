/*
 * Builds the level's grid items. Each method converts a column and row to world coordinates with
 * GameUtils.ConvertColumnRowToCoordinate, asks the Manager member reached through the static
 * Pooling import for the matching object, fetches its controller component and configures it.
 * Items with a hit power (box, circle, triangle) get power and wave through SetBoxPower, while
 * action items (black hole, bombs, plus items, laser starter, ball adder) get only the wave
 * through SetWave. The controller is returned so a caller such as
 * GameController.CreateWave_Coroutine can configure it further.
 */
using static Pooling;
using System;
using UnityEngine;

public class DestroyableItemFactory : UnityEngine.Object
{
    /// <summary>
    /// The prefab must carry a cBaseDestroyableItem, otherwise GetComponent yields null and
    /// SetBoxPower throws; GameController always passes row 0 and a column from 0 to 7.
    /// </summary>
    public static cBaseDestroyableItem CreateBox(int _Column, int _Row, int _BoxPower, int _Wave)
    {
        GameObject _Object = Manager.CreateBox(GameUtils.ConvertColumnRowToCoordinate(_Column, _Row));

        cBaseDestroyableItem _DestroyableItemController = _Object.GetComponent<cBaseDestroyableItem>();
        _DestroyableItemController.SetBoxPower(_BoxPower, _Wave);

        return _DestroyableItemController;
    }

    public static cBaseDestroyableItem CreateCircle(int _Column, int _Row, int _BoxPower, int _Wave)
    {
        GameObject _Object = Manager.CreateCircle(GameUtils.ConvertColumnRowToCoordinate(_Column, _Row));

        cBaseDestroyableItem _DestroyableItemController = _Object.GetComponent<cBaseDestroyableItem>();
        _DestroyableItemController.SetBoxPower(_BoxPower, _Wave);

        return _DestroyableItemController;
    }

    /// <summary>
    /// Returns the concrete cTringleControllers rather than the base type so the caller can set its
    /// rotation type, which GameController draws as 1 to 4.
    /// </summary>
    public static cTringleControllers CreateTringle(int _Column, int _Row, int _BoxPower, int _Wave)
    {
        GameObject _Object = Manager.CreateTringle(GameUtils.ConvertColumnRowToCoordinate(_Column, _Row));

        cTringleControllers _DestroyableItemController = _Object.GetComponent<cTringleControllers>();
        _DestroyableItemController.SetBoxPower(_BoxPower, _Wave);

        return _DestroyableItemController;
    }

    /// <summary>
    /// Black holes take no power argument; only the wave is stored.
    /// </summary>
    public static cBlackHoleController CreateBlackHole(int _Column, int _Row, int _Wave)
    {
        GameObject _Object = Manager.CreateBalckHole(GameUtils.ConvertColumnRowToCoordinate(_Column, _Row));

        cBlackHoleController _BlackHoleController = _Object.GetComponent<cBlackHoleController>();
        _BlackHoleController.SetWave(_Wave);

        return _BlackHoleController;
    }

    public static cBombController CreateBomb(int _Column, int _Row, int _Wave)
    {
        GameObject _Object = Manager.CreateBomb(GameUtils.ConvertColumnRowToCoordinate(_Column, _Row));

        cBombController _BombController = _Object.GetComponent<cBombController>();
        _BombController.SetWave(_Wave);

        return _BombController;
    }

    /// <summary>
    /// Second bomb variant; GameController picks it for item rolls 161 to 165 and CreateBomb for
    /// 166 to 170, with one shared flag allowing only one of the two per wave.
    /// </summary>
    public static cBombController2 CreateBomb2(int _Column, int _Row, int _Wave)
    {
        GameObject _Object = Manager.CreateBomb2(GameUtils.ConvertColumnRowToCoordinate(_Column, _Row));

        cBombController2 _BombController = _Object.GetComponent<cBombController2>();
        _BombController.SetWave(_Wave);

        return _BombController;
    }

    public static cRedBombController CreateRedBomb(int _Column, int _Row, int _Wave)
    {
        GameObject _Object = Manager.CreateRedBomb(GameUtils.ConvertColumnRowToCoordinate(_Column, _Row));

        cRedBombController _BombController = _Object.GetComponent<cRedBombController>();
        _BombController.SetWave(_Wave);

        return _BombController;
    }

    public static cRedBomb2Controller CreateRedBomb2(int _Column, int _Row, int _Wave)
    {
        GameObject _Object = Manager.CreateRedBomb2(GameUtils.ConvertColumnRowToCoordinate(_Column, _Row));

        cRedBomb2Controller _BombController = _Object.GetComponent<cRedBomb2Controller>();
        _BombController.SetWave(_Wave);

        return _BombController;
    }

    public static cRedPlusController CreateRedPlus(int _Column, int _Row, int _Wave)
    {
        GameObject _Object = Manager.CreateRedPlus(GameUtils.ConvertColumnRowToCoordinate(_Column, _Row));

        cRedPlusController _RedPlusController = _Object.GetComponent<cRedPlusController>();
        _RedPlusController.SetWave(_Wave);

        return _RedPlusController;
    }

    public static cGreenPlusController CreateGreenPlus(int _Column, int _Row, int _Wave)
    {
        GameObject _Object = Manager.CreateGreenPlus(GameUtils.ConvertColumnRowToCoordinate(_Column, _Row));

        cGreenPlusController _GreenPlusController = _Object.GetComponent<cGreenPlusController>();
        _GreenPlusController.SetWave(_Wave);

        return _GreenPlusController;
    }

    /// <summary>
    /// GameController spawns this only while the laser destroyer object is inactive, and at most
    /// once per wave.
    /// </summary>
    public static cLaserStarterController CreateLaserStarter(int _Column, int _Row, int _Wave)
    {
        GameObject _Object = Manager.CreateLaserStarter(GameUtils.ConvertColumnRowToCoordinate(_Column, _Row));

        cLaserStarterController _LaserStarterController = _Object.GetComponent<cLaserStarterController>();
        _LaserStarterController.SetWave(_Wave);

        return _LaserStarterController;
    }

    /// <summary>
    /// Also gated on the laser destroyer being inactive, but with no per-wave limit, so several
    /// ball adders can appear in one row.
    /// </summary>
    public static cBallAdderController CreateBallAdder(int _Column, int _Row, int _Wave)
    {
        GameObject _Object = Manager.CreateBallAdder(GameUtils.ConvertColumnRowToCoordinate(_Column, _Row));

        cBallAdderController _BallAdderController = _Object.GetComponent<cBallAdderController>();
        _BallAdderController.SetWave(_Wave);

        return _BallAdderController;
    }
}
