/*
 * Offers a newly drawn attack against one of a character's existing attacks in a two-slot panel,
 * then writes the choice back into the character's attack list. run draws the new attack, from a
 * magic ball stat when one is given and otherwise from the map level. It then loads both textures,
 * installs an A-press handler and a per-frame updater, and draws the panel through RefreshPanel.
 * The shared Idx line index holds the selected slot: 0 keeps the old attack and 1 replaces it.
 * Pressing A tears the panel down with stop, applies the choice and then calls the caller's end
 * callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;


namespace Pumpkin
{
  public static class NewAtkPannel
  {
    //------------------------------
    public static LineIdx Idx
    {
      get
      {
        // Every read returns the same module-level LineIdx, so run, RefreshPanel and the nested
        // handlers all share one selection. Its ValueStore indexes the two-element attack array
        // and the frame array, so it must stay at 0 or 1.
        return Bootstrap.ModuleData.EmptyLineIdx;
      }
    }

    //------------------------------
    public static void RefreshPanel(  string chrName, 
                                      Tuple<Tuple<string,FSharpOption<string>>,int>[] atks, 
                                      int idx)
    {
      // Clears panels left open by an earlier call before this one reopens the grid, selection box
      // and info panel.
      UiManager.closeOpened();

      RedBg.run(247.7f, 468.1f);

      //------------------------------
      BottomBtn.openBtnA(Lang.text( Idx.ValueStore == 0 ? "保留动作" : "替换动作" ));

      //------------------------------
      var frame_td = UiManager.OpenGridObj("newAtk").activeArr;

      //------------------------------
      var sel_box = UiManager.OpenPannelObj("selBoxNewAtk").TextImage;
      // The selection box is moved onto the frame of the selected slot, so with ValueStore 1 it
      // sits over the second frame, which holds the new attack.
      sel_box.go.transform.position= frame_td[Idx.ValueStore].Item1.go.transform.position;

      //------------------------------
      var frames = Utils.op_BarGreaterGreater( frame_td, new DictionarySelector() );


      // One RawImage per frame, taken from its "rawImg" entry; AtkGrid.play receives these in
      // frame order alongside the attack names and the selected index.
      var Raws = Utils.op_BarGreaterGreater( frames, new RawImageSelector() );

      // Colours and labels every frame; the closure gets each frame's position i and compares it
      // with the current selection.
      Utils.iteri<IDictionary<string,TextImg>>().Invoke( new SlotRefresher(idx, atks) ).Invoke(frames);

      AtkGrid.play( chrName, Utils.op_BarGreaterGreater( atks, new AttackNameSelector() ), Raws, Idx.ValueStore );

      //------------------------------
      var atk_info = atks[ Idx.ValueStore ];

      // Item2 is the level and Item1 the name-and-option pair, matching how run and MainUpdater
      // build these tuples.
      var atk_lv   = atk_info.Item2;
      var atk_name = atk_info.Item1;

      var atkInfoStrs = UiTool.atkInfoStrs( chrName, atk_name, atk_lv );
     
      // The selected attack's description strings are joined into the info panel, one per line.
      UiManager.OpenPannelObj("newAtkOther").TextByName["text"].text.text = string.Join(Utils.NewLine, atkInfoStrs);
    }

    //------------------------------
    public static void stop(bool isByMagicBall)
    {
      //------------------------------
      AtkGrid.stopAllTasks();
      UiInputMod.stopAll();

      //------------------------------
      UiManager.clearRetain();
      // Retained UI is cleared before closing, so nothing this panel opened stays open afterwards.
      UiManager.closeOpened();
      
      //------------------------------
      if( isByMagicBall )
      {
        // For a magic-ball offer, MagicBallStep runs after a one-second wait and the method
        // returns early, so the camera is not switched back to normal here.
        var task = Utils.excute(
                    Utils.waitTask(1f, new MagicBallStep())
                  );
        return;
      }
      
      //------------------------------
      CamPaint.toNormal();
    }

    //------------------------------
    public static void run( ChrPlus chrPlus,
                            FSharpOption<int> stat,
                            FSharpFunc<Unit,Unit> endf)
    {
      //------------------------------
      UiInputMod.ColdTime.reset();
      // Each run starts with slot 0, the existing attack, selected, so pressing A straight away
      // leaves the attack list unchanged.
      Idx.value = 0;

      InputAuthMod.NeedAuth =100;
      CamPaint.toGray();
      SoundEffects.playGo("showNewAtkAni");
      //------------------------------
      var new_atk =   stat != null
                    ? SaveDataFunc.magicBallAtkInfo( chrPlus, stat.Value )
                    : SaveDataFunc.newAtkInfo( DistanceLimits.MapLv, chrPlus );

      // idx is the position in chrPlus.AttackList that the new attack competes for; newAtk and
      // newAtkLv are its name pair and level.
      var idx      = new_atk.Item1;
      var newAtk   = new_atk.Item2;
      var newAtkLv = new_atk.Item3;

      // Texture order matches the panel's slot order: the existing attack first, the new attack
      // second.
      AtkGrid.rfshTexs( chrPlus.ChrName,
                        new Tuple<string,FSharpOption<string>>[]{ chrPlus.AttackList[idx].Item1
                                                                , newAtk }
                      );

      //------------------------------
      UiInputMod.setOnPressA( new PressAHandler(stat, endf, chrPlus, newAtkLv, newAtk, idx) );
      
      //------------------------------
      RedBg.lerp();

      //------------------------------
      RefreshPanel( chrPlus.ChrName, 
                    new Tuple<Tuple<string,FSharpOption<string>>,int>[]{ chrPlus.AttackList[idx],
                                                                         new Tuple<Tuple<string,FSharpOption<string>>,int>( newAtk, newAtkLv )
                                                                       }, 
                    idx );
      
      //------------------------------
      UiInputMod.setMainUpd( new MainUpdater(chrPlus, newAtkLv, newAtk, idx) );
    }

    //------------------------------
    internal sealed class DictionarySelector : FSharpFunc<Tuple<TextImg,IDictionary<string,TextImg>>, IDictionary<string,TextImg>>
    {
      internal DictionarySelector()
      {
      }

      public override IDictionary<string,TextImg> Invoke(Tuple<TextImg,IDictionary<string,TextImg>> td)
      {
        // Drops the grid entry's own TextImg and keeps its dictionary of named parts, which
        // RefreshPanel and SlotRefresher index by key.
        return td.Item2;
      }
    }

    //------------------------------
    internal sealed class RawImageSelector : FSharpFunc<IDictionary<string,TextImg>, RawImage>
    {
      internal RawImageSelector()
      {
      }

      public override RawImage Invoke(IDictionary<string,TextImg> td)
      {
        return td["rawImg"].activeGo.GetComponent<RawImage>();
      }
    }

    //------------------------------
    internal sealed class ColorSetter : FSharpFunc<Image, Unit>
    {
      public Color col;

      internal ColorSetter(Color col)
      {
        this.col = col;
      }

      public override Unit Invoke(Image x)
      {
        x.color = col;
        // From C#, F# unit is represented by null, so returning null is the unit result; the other
        // closures here do the same.
        return null;
      }
    }

    //------------------------------
    internal sealed class SlotRefresher : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, IDictionary<string,TextImg>, Unit>
    {
      public int idx;
      public Tuple<Tuple<string,FSharpOption<string>>,int>[] atks;

      internal SlotRefresher(int idx, Tuple<Tuple<string,FSharpOption<string>>,int>[] atks)
      {
        this.idx  = idx;
        this.atks = atks;
      }

      public override Unit Invoke(int i, IDictionary<string,TextImg> td)
      {
        // Slot i gets the light colour only when it is the selected slot; the frame images, star
        // text and number background all share this colour.
        var frame_col = UiManager.c( uiColStr.isLight(i==Idx.ValueStore) );
        
        var frame_imgs = td["frame"].activeGo.GetComponentsInChildren<Image>();
        Utils.iter<Image>().Invoke( new ColorSetter(frame_col) ).Invoke(frame_imgs);
        //--------------------
        td["star"].text.text = UiTool.AtkLvStrs[ atks[i].Item2 ];
        // The star label is looked up by the attack's level, so each level must be a valid index
        // into UiTool.AtkLvStrs.
        td["star"].text.color = frame_col;

        // When idx equals DistanceLimits.AtkCnt, the number badge is left untouched and keeps
        // whatever text and colour it already had.
        if( idx == DistanceLimits.AtkCnt )
        {
          var crystal = td["crystal"].activeGo;
          return null;
        }


        td["numBg"].img.color= frame_col;
        // The badge shows idx+1, the one-based attack-list position rather than the frame
        // position, so both frames carry the same number; for idx 2, each shows "3".
        td["num"].text.text = (idx+1).ToString();

        return null;
      }
    }

    //------------------------------
    internal sealed class AttackNameSelector : FSharpFunc<Tuple<Tuple<string,FSharpOption<string>>,int>, Tuple<string,FSharpOption<string>>>
    {
      internal AttackNameSelector()
      {
      }

      public override Tuple<string,FSharpOption<string>> Invoke(Tuple<Tuple<string,FSharpOption<string>>,int> td)
      {
        return td.Item1;
      }
    }

    //------------------------------
    internal sealed class MagicBallStep : FSharpFunc<Unit, Unit>
    {
      internal MagicBallStep()
      {
      }

      public override Unit Invoke(Unit _)
      {
        // Advances the map with the MagicBall event's name and a single argument of 1.
        MapMod.step( Utils.enumStr(GameEvent.MagicBall), new int[]{ 1 } );
        return null;
      }
    }

    //------------------------------
    internal sealed class PressAHandler : FSharpFunc<Unit, Unit>
    {
      public FSharpOption<int> stat;
      public FSharpFunc<Unit,Unit> endf;
      public ChrPlus chrPlus;
      public int newLv;
      public Tuple<string,FSharpOption<string>> newAtkName;
      public int idx;

      internal PressAHandler( FSharpOption<int> stat,
                              FSharpFunc<Unit,Unit> endf,
                              ChrPlus chrPlus,
                              int newLv,
                              Tuple<string,FSharpOption<string>> newAtkName,
                              int idx)
      {
        this.stat       = stat;
        this.endf       = endf;
        this.chrPlus    = chrPlus;
        this.newLv      = newLv;
        this.newAtkName = newAtkName;
        this.idx        = idx;
      }

      public override Unit Invoke(Unit _)
      {
        // From C#, an F# None option is null, so stat != null means the offer came from a magic
        // ball. stop runs first, so the input hooks and panels are gone before the list changes
        // and endf runs.
        stop(stat != null);

        // Only slot 1 overwrites the list entry at idx with the new attack and its level; slot 0
        // leaves the list as it was.
        if(Idx.ValueStore == 1)
          chrPlus.AttackList[idx] = new Tuple<Tuple<string,FSharpOption<string>>,int>(newAtkName, newLv);

        // endf runs last, after the panel is closed and any replacement is in place.
        return endf.Invoke(null);
      }
    }

    //------------------------------
    internal sealed class MainUpdater : FSharpFunc<Unit, Unit>
    {
      public ChrPlus chrPlus;
      public int newLv;
      public Tuple<string,FSharpOption<string>> newAtkName;
      public int idx;

      internal MainUpdater( ChrPlus chrPlus,
                            int newLv,
                            Tuple<string,FSharpOption<string>> newAtkName,
                            int idx)
      {
        this.chrPlus    = chrPlus;
        this.newLv      = newLv;
        this.newAtkName = newAtkName;
        this.idx        = idx;
      }

      public override Unit Invoke(Unit _)
      {
        // The panel is redrawn only on updates where Idx.FilterStore returns true. Each redraw
        // rebuilds both entries, reading chrPlus.AttackList[idx] fresh.
        if( Idx.FilterStore.Invoke(null) )
        {
          RefreshPanel( chrPlus.ChrName,
                        new Tuple<Tuple<string,FSharpOption<string>>,int>[]{ chrPlus.AttackList[idx], new Tuple<Tuple<string,FSharpOption<string>>,int>( newAtkName, newLv ) },
                        idx );
          return null;
        }

        return null;
      }
    }

  }
}
