/*
 * Computes selection moves and whether moving forward is allowed on a tower map, and fills one
 * grid cell's UI. A selection is a (layer, index) pair read from CurSelIdx, and a layer equal to
 * roomInfoGrid.Length stands for the single boss cell. horMoveIdx steps between layers and
 * verMoveIdx steps within a layer; both return a new pair and leave CurSelIdx for the caller to
 * write. canFwd compares CurSelIdx with the saved position. setGridObj writes sprites and colors
 * into a cell's name-to-TextImg dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;


namespace Pumpkin {
public static partial class TowerMapPannel {

  public static Tuple<int, int> initCurSelIdx(TowerMap towerMap) {
    var layerIdx = 0;
    var layer = towerMap.roomInfoGrid[0];
    // The starting index is the first occupied room in layer 0.
    var objIdx =
      Utils.findIndex<FSharpOption<TowerRoomObj>>()
      .Invoke(fn1((FSharpOption<TowerRoomObj> x) => FSharpOption<TowerRoomObj>.get_IsSome(x)))
      .Invoke(layer);
    return Tuple.Create(layerIdx, objIdx);
  }


  public static bool canFwd(bool isTeleport, int towerMapIdx) {
    var (trLayer, trIdx) = SaveData.TowerMapLayerIdx;
    var (curLayer, curIdx) = CurSelIdx;
    // A saved layer of -1 means no room has been entered yet, and a later map than the saved one
    // has not been entered either; in both cases only layer 0 rooms are reachable.
    if (trLayer == -1 || towerMapIdx > SaveData.TowerMapIdx) {
      return curLayer == 0;
    } else if (isTeleport) {
      return curLayer > trLayer;
    } else if (trLayer == SaveData.TowerMaps[towerMapIdx].roomInfoGrid.Length - 1) {
      return curLayer == trLayer + 1;
    } else if (curLayer == trLayer + 1) {
      var arr = TowerFunc.connectIdx(trIdx);

      return
        Utils.exists<int>()
        .Invoke(fn1((int y) => curIdx == y))
        .Invoke(arr);
    }

    return false;
  }

  public static Tuple<int, int> horMoveIdx(bool isRight, TowerMap towerMap) {
    var (selLayer, selObj) = CurSelIdx;
    // The new layer comes from Utils.loop over 0 to Length. Landing on Length means the boss row,
    // which has only cell index 0.
    var divLayer =
      Utils.loop(0, towerMap.roomInfoGrid.Length, (isRight ? 1 : -1) + selLayer);
    if (divLayer == towerMap.roomInfoGrid.Length) {
      var divObj = 0;
      return Tuple.Create(divLayer, divObj);
    }
    var objLayer =
      Utils.mapi<FSharpOption<TowerRoomObj>, Tuple<int, FSharpOption<TowerRoomObj>>>()
      .Invoke(fn2((int i, FSharpOption<TowerRoomObj> x) => Tuple.Create(i, x)))
      .Invoke(towerMap.roomInfoGrid[divLayer]);
    var someObjs =
      Utils.filter<Tuple<int, FSharpOption<TowerRoomObj>>>()
      .Invoke(fn1((Tuple<int, FSharpOption<TowerRoomObj>> x) => x.Item2 != null))
      .Invoke(objLayer);
    // Chooses the occupied room whose index is closest to the old index. A tie keeps the earlier
    // room, because only a strictly smaller distance replaces best; e.g. from index 2 with rooms
    // at 1 and 3, index 1 wins.
    var newSelObj =
      someObjs.Aggregate(
        (best, x) =>
          Math.Abs(selObj - x.Item1) < Math.Abs(selObj - best.Item1) ? x : best);
    return Tuple.Create(divLayer, newSelObj.Item1);
  }

  public static Tuple<int, int> verMoveIdx(bool isDown, TowerMap towerMap) {
    var (selLayer, selObj) = CurSelIdx;
    var layer = towerMap.roomInfoGrid[selLayer];
    var objLayer =
      Utils.mapi<FSharpOption<TowerRoomObj>, Tuple<int, FSharpOption<TowerRoomObj>>>()
      .Invoke(fn2((int i, FSharpOption<TowerRoomObj> x) => Tuple.Create(i, x)))
      .Invoke(layer).ToArray();
    // Matches occupied rooms strictly after the current index when moving down, or strictly before
    // it when moving up.
    Func<Tuple<int, FSharpOption<TowerRoomObj>>, bool> fAftSel =
      (Tuple<int, FSharpOption<TowerRoomObj>> tuple) => {
        var i = tuple.Item1;
        var x = tuple.Item2;
        return FSharpOption<TowerRoomObj>.get_IsSome(x)
          ? (isDown ? i > selObj : i < selObj)
          : false;
      };
    // Down searches from the front and up searches from the end, so the nearest occupied room in
    // that direction is found. Because of the mapi pairing, the position found is also the room
    // index.
    var divObj_ =
      (isDown
        ? Utils.tryFindIndex<Tuple<int, FSharpOption<TowerRoomObj>>>()
        : fn2<FSharpFunc<Tuple<int, FSharpOption<TowerRoomObj>>, bool>
          , Tuple<int, FSharpOption<TowerRoomObj>>[], FSharpOption<int>>(
          (f, arr) =>
          Utils.tryFindIndexDescending<Tuple<int, FSharpOption<TowerRoomObj>>>(f, arr)))
      .Invoke(fn1(fAftSel)).Invoke(objLayer);

    // With no room in that direction the selection wraps: down goes to the first occupied room and
    // up to the last.
    var divObj =
      divObj_ != null
      ? divObj_.Value
      : (isDown
          ? Utils.findIndex<FSharpOption<TowerRoomObj>>()
          : fn2<FSharpFunc<FSharpOption<TowerRoomObj>, bool>
            , FSharpOption<TowerRoomObj>[], int>(
            (f, arr) =>
            Utils.findIndexDescending<FSharpOption<TowerRoomObj>>(f, arr)))
        .Invoke(fn1((FSharpOption<TowerRoomObj> option) => option != null))
        .Invoke(layer);
    return Tuple.Create(selLayer, divObj);
  }


  public static void setGridObj(
    TowerRoomObj towerRoomObj
    , bool isInRoute
    , IDictionary<string, TextImg> td
    ) {
    // Only cells with showFlag set get their room content drawn; other room kinds return without
    // changes.
    if (towerRoomObj.showFlag)
      switch (towerRoomObj.roomValue) {

        case RoomObj.RoomBox box:
          // A box cell shows only the first item of the box and its count.
          var (boxObj, num) = box.item[0];
          switch (boxObj) {

            case BoxObj.BaseRscBox obj:
              var baseRsc = obj.item;
              BaseUiMod.baseRscObj(td, baseRsc, num);
              // Rooms already on the route are dimmed: the color is scaled by 0.5 and passed to
              // Utils.alpha with 1.
              if (isInRoute) {
                td["rscSprite"].img.color =
                  Utils.alpha(
                    1f
                    , td["rscSprite"].img.color * 0.5f);
              }
              break;
            case BoxObj.Equip obj:
              var equip = obj.item;
              BaseUiMod.equipObj(td, equip, false);
              if (isInRoute) {
                td["equipSprite"].img.color =
                  Utils.alpha(
                    1f
                    , td["equipSprite"].img.color * 0.5f);
              }
              break;
            default: return;
          }

          break;
        case RoomObj.RoomEvt evt:
          var evtData = evt.item;

          BaseUiMod.eventObj(td, evtData);
          if (isInRoute) {
            td["chrSprite"].img.color =
              Utils.alpha(
                1f
                , td["chrSprite"].img.color * 0.5f);
          }
          break;
        case RoomObj.RoomBattle boss:
          var bossData = boss.item;
          BaseUiMod.chrObj2(td, bossData);

          if (isInRoute) {
            td["chrSprite"].img.color =
              Utils.alpha(
                1f
                , td["chrSprite"].img.color * 0.5f);
          }

          // The frame color comes from the room level, so battle rooms are expected to carry a
          // levelOption.
          td["statFrame"].img.color = UiManager.c(
            uiColStr.ColorForLevel(towerRoomObj.levelOption.Value));
          break;
        default: return;
      } else {
      var questionMark = td["questionMark"].activeGo;
    }
  }


}
}
