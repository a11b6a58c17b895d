/*
 * Opens the tower map panel for one map: it picks the starting selection, optionally lerps the red
 * background, draws everything through upd, and then installs a main-update callback. That
 * callback moves the selection with the directional cross and redraws after each move.
 */
using System;
using UnityEngine;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;


namespace Pumpkin {
public static partial class TowerMapPannel {

  public static void runCore(
    FSharpOption<Tuple<int, int>> curSelIdx, bool isLerp, int towerMapIdx, int typ) {

    var towerMap = SaveData.TowerMaps[towerMapIdx];
    UiInputMod.stopAll();

    // An explicit selection wins. Otherwise the saved position is reused only on the saved map
    // once a layer has been entered; if not, the first occupied room of layer 0 is used.
    CurSelIdx =
      curSelIdx is FSharpOption<Tuple<int, int>> o && o != null
        ? o.Value
        : towerMapIdx != SaveData.TowerMapIdx || SaveData.TowerMapLayerIdx.Item1 < 0
        ? initCurSelIdx(towerMap)
        : SaveData.TowerMapLayerIdx;

    if (isLerp) {
      RedBg.lerp();
    }

    upd(towerMapIdx, typ);


    UiInputMod.setMainUpd(
      act0(() => {

        if (0 < towerMap.roomInfoGrid.Length && InputResponse.crossHor(true)) {
          CurSelIdx = horMoveIdx(true, towerMap);
          upd(towerMapIdx, typ);
        } else if (0 < towerMap.roomInfoGrid.Length && InputResponse.crossHor(false)) {
          CurSelIdx = horMoveIdx(false, towerMap);
          upd(towerMapIdx, typ);
        } else if (CurSelIdx.Item1 != towerMap.roomInfoGrid.Length && InputResponse.crossVer(true)) {
          CurSelIdx = verMoveIdx(true, towerMap);
          upd(towerMapIdx, typ);
        } else if (CurSelIdx.Item1 != towerMap.roomInfoGrid.Length && InputResponse.crossVer(false)) {
          CurSelIdx = verMoveIdx(false, towerMap);
          upd(towerMapIdx, typ);
        }}));



  }


  public static FSharpFunc<Tuple<int, int>, Unit> run =>
    Bootstrap.ModuleData.run;


}
}
