/*
 * Redraws the whole tower map panel from the saved map and CurSelIdx. It closes opened UI, opens
 * the background, room grid, boss panel and two line grids, and wires the A button (forward) and
 * the X button (view, or scout with an eye). It then fills each cell through setGridObj, places
 * markers for the saved position and for the selection, and positions and colors the connector
 * lines. Both X actions re-enter through Run, which leads back to runCore and then here. The index
 * math assumes each layer fills TowerFunc.ObjCnt consecutive map3 entries.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;


namespace Pumpkin {
public static partial class TowerMapPannel {

  public static void upd(int towerMapIdx, int typ) {
    UiInputMod.stopAX();
    var towerMap = SaveData.TowerMaps[towerMapIdx];

    UiManager.closeOpened();

    RedBg.midCore(640.59f);
    RedBg.openScenneBg(towerMap.sceneTitle);
    var map3 = UiManager.OpenGridObj("map3");
    var bossObj = UiManager.OpenPannelObj("towerBoss");
    RedBg.setBlueSel2(bossObj.TextImage.go.transform.position);

    var line0 = UiManager.OpenGridObj("towerLine0");
    var line1 = UiManager.OpenGridObj("towerLine1");
    // Line entries are then taken in order through line0Idx and line1Idx rather than by room
    // position.
    line0.setCnt(0);
    line1.setCnt(0);
    map3.setCnt(999);

    // typ 2 never offers forward. typ 1 is passed to canFwd and ToNextDoor as the teleport flag
    // and also records a BackPortal event.
    if (typ != 2 && canFwd(typ == 1, towerMapIdx)) {
      BottomBtn.openBtnA(Lang.text("前进"));
      UiInputMod.setOnBtnAMute(
        act0(() => {

          // The selection is saved as the new position before the door transition runs.
          SaveData.TowerMapLayerIdx = CurSelIdx;
          BtlFlow.ToNextDoor.Invoke(typ == 1);

          if (typ == 1) {
            SaveData.addTowerEvt(GameEvent.BackPortal);
          }
        }));
    } else {
      BottomBtn.openLine();
    }

    var selTowerObj = SaveData.towerRoomObj(CurSelIdx.Item1, CurSelIdx.Item2);

    // Shown rooms can be inspected. Hidden rooms can be revealed with an eye while any remain;
    // otherwise X reports an error.
    if (selTowerObj.showFlag) {
      if (typ != 2) {
        CSharpFunc.setCenterText.Invoke(
          Tuple.Create(
            UiManager.OpenPannelObj("topBtn2").TextByName["center"].activeGo
            , Lang.text("查看")));
      }
      UiInputMod.setOnBtnX(
      act0(() => {
        UiManager.closeOpened();
        UiInputMod.stopAll();


        TowerInfoPannel.run(false, selTowerObj.roomValue);

        // The selection is copied now, so the back action reopens the map at this cell with lerp
        // on even if CurSelIdx changes in the meantime.
        var curSel = CurSelIdx;
        BackMod.add(act0(() =>
          Run.Invoke(Tuple.Create(FSharpOption<Tuple<int, int>>.Some(curSel), true))
          .Invoke(Tuple.Create(towerMapIdx, typ))));
      }));
    } else if (SaveData.BaseRscDict[BaseRsc.Eye] > 0) {
      if (typ != 2) {
        CSharpFunc.setCenterText.Invoke(
          Tuple.Create(
            UiManager.OpenPannelObj("topBtn2").TextByName["center"].activeGo
            , Lang.text("使用眼球侦察") + " : " +
            SaveData.BaseRscDict[BaseRsc.Eye].ToString(CultureInfo.InvariantCulture)));
      }

      UiInputMod.setOnBtnXSfx(
      "eye",
      act0(() => {
        UiManager.closeOpened();
        // Revealing sets isShow and spends one eye, then reruns the panel at the same cell without
        // lerp so the grid redraws.
        selTowerObj.isShow = true;
        SaveData.BaseRscDict[BaseRsc.Eye]--;


        UiInputMod.stopAll();

        Run.Invoke(Tuple.Create(FSharpOption<Tuple<int, int>>.Some(CurSelIdx), false))
        .Invoke(Tuple.Create(towerMapIdx, typ));
      }));
    } else {
      if (typ != 2) {
        BaseUiMod.setTopBtn3(Lang.text("无眼球"));
      }

      UiInputMod.onBtnXError();
    }

    // GridIdx walks map3 entries row by row, one per slot, and empty slots have their entry
    // hidden.
    var GridIdx = 0;
    var line0Idx = 0;
    var line1Idx = 0;

    Utils.iteri<FSharpOption<TowerRoomObj>[]>().Invoke(
      act2((int i, FSharpOption<TowerRoomObj>[] x) =>
        Utils.iteri<FSharpOption<TowerRoomObj>>().Invoke(
          act2((int j, FSharpOption<TowerRoomObj> y) => {
            var entry = map3.Entries[GridIdx];
            GridIdx++;
            if (y != null) {
              setGridObj(y.Value
                , SaveData.TowerRoute.Contains(Tuple.Create(i, j)), entry.Item2);
            } else {
              entry.Item1.go.SetActive(false);
            }
          }))
        .Invoke(x)))
      .Invoke(towerMap.roomInfoGrid);

    // The boss cell is route-checked as (Length, 0), the same pair horMoveIdx gives for the boss
    // row.
    setGridObj(towerMap.lastRoomData[0]
      , SaveData.TowerRoute.Contains(Tuple.Create(towerMap.roomInfoGrid.Length, 0)), bossObj.TextByName);

    // The self marker goes on the boss panel when the saved layer is past the last room layer, and
    // otherwise on entry layer*ObjCnt+index; e.g. if ObjCnt were 5, (2, 3) would be entry 13.
    if (SaveData.TowerMapLayerIdx.Item1 >= 0) {
      UiManager.OpenPannelObj("selfLoc").TextImage.go.transform.position =
        (SaveData.TowerMapLayerIdx.Item1 > towerMap.roomInfoGrid.Length - 1
          ? bossObj.TextImage.go
          : map3.Entries[
            SaveData.TowerMapLayerIdx.Item1 * TowerFunc.ObjCnt
            + SaveData.TowerMapLayerIdx.Item2
          ].Item1.go).transform.position;
    }


    // A selection on the boss row uses the larger box variant, placed on the boss panel.
    UiManager.OpenPannelObj(CurSelIdx.Item1 > towerMap.roomInfoGrid.Length - 1 ? "mapSelBoxBig" : "mapSelBox")
    .TextImage.go.transform.position =
      CurSelIdx.Item1 > towerMap.roomInfoGrid.Length - 1
      ? bossObj.TextImage.go.transform.position
      : map3
        .Entries[CurSelIdx.Item1 * TowerFunc.ObjCnt + CurSelIdx.Item2]
        .Item1.go.transform.position;



    // One set of lines per occupied room: a start line for layer 0, a half-way line to the boss
    // for the last layer, and one connector per occupied connected room in the next layer for the
    // other layers. A line is green only when both of its ends are on the route.
    Utils.forDo(
      towerMap.roomInfoGrid.Length,
      act1((int layer) =>
        Utils.iteri<FSharpOption<TowerRoomObj>>().Invoke(
          act2((int i, FSharpOption<TowerRoomObj> x) => {
            if (!FSharpOption<TowerRoomObj>.get_IsSome(x)) {
              return;
            }
            var pos0 = map3.Entries[layer * TowerFunc.ObjCnt + i].Item1.go.transform.position;

            if (layer == 0) {
              // Start lines and connectors share line0 and its running index line0Idx.
              var startLine = line0.Entries[line0Idx].Item1;
              startLine.img.color = UiManager.c(
                SaveData.TowerRoute.Contains(Tuple.Create(layer, i))
                ? "soulGreen"
                : uiColStr.isLight(false));
              var startTr = startLine.activeGo.transform;
              line0Idx++;
              // The start line sits half a unit left of the room.
              startTr.position = new Vector3(pos0.x - 0.5f, pos0.y, pos0.z);
              startTr.localEulerAngles = Vector3.zero;
            }

            if (layer == towerMap.roomInfoGrid.Length - 1) {
              var bossLine = line1.Entries[line1Idx].Item1;
              bossLine.img.color = UiManager.c(
                SaveData.TowerRoute.Contains(Tuple.Create(layer, i))
                && SaveData.TowerRoute.Contains(Tuple.Create(layer + 1, 0))
                ? "soulGreen"
                : uiColStr.isLight(false));
              var bossTr = bossLine.activeGo.transform;
              line1Idx++;
              var bossPos = bossObj.TextImage.go.transform.position;
              bossTr.position = new Vector3((bossPos.x + pos0.x) * 0.5f, pos0.y, pos0.z);
              bossTr.localEulerAngles = Vector3.zero;
            } else {
              var nextLayer = towerMap.roomInfoGrid[layer + 1];
              Utils.iter<int>().Invoke(
                act1((int idx) => {
                  if (!FSharpOption<TowerRoomObj>.get_IsSome(nextLayer[idx])) {
                    return;
                  }
                  var pos1 = map3.Entries[(layer + 1) * TowerFunc.ObjCnt + idx].Item1.go.transform.position;
                  var connLine = line0.Entries[line0Idx].Item1;
                  connLine.img.color = UiManager.c(
                    SaveData.TowerRoute.Contains(Tuple.Create(layer, i))
                    && SaveData.TowerRoute.Contains(Tuple.Create(layer + 1, idx))
                    ? "soulGreen"
                    : uiColStr.isLight(false));
                  var connTr = connLine.activeGo.transform;
                  line0Idx++;
                  connTr.position = (pos0 + pos1) * 0.5f;
                  // Connector tilt is 0 for a straight link, -45 degrees toward a higher index and
                  // 45 toward a lower one.
                  connTr.localEulerAngles =
                    new Vector3(0f, 0f, i == idx ? 0f : i < idx ? -45f : 45f);
                }))
              .Invoke(TowerFunc.connectIdx(i));
            }
          }))
        .Invoke(towerMap.roomInfoGrid[layer]))
    );

  }

}
}
