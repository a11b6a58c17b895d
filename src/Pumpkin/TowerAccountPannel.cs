/*
 * Shows the tower result screen, which is a paged grid of records followed by a detail text for
 * the selected record. run rebuilds the shared RecordObjs list from save data, resets paging and
 * the cursor, then draws with upd. It also installs a per-frame handler that redraws on page or
 * cursor changes, and an A-button handler that restarts the battle flow. upd reads RecordObjs,
 * PgeIdx and MainIdx, so it needs run to have filled the list first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using static Pumpkin.BaseUiMod;
using static Pumpkin.UiInputMod;
using Microsoft.FSharp.Core;

namespace Pumpkin {
using RecordObj=FSharpChoice<Tuple<string,int>,Tuple<EquipPlus,FSharpOption<string>>,Tuple<GameEvent,int>>;
using ItemRow=Tuple<TextImg,IDictionary<string,TextImg>>;

public static partial class TowerAccountPannel{
// Grid layout, not implied by the code: five columns, three rows a page.
public const int Column = 5;
public const int EachPgeCnt = 15;

public static CrossIdx MainIdx=>Bootstrap.UiRegistry.TowerAccountEmptyIdx;
public static LineIdx PgeIdx=>Bootstrap.UiRegistry.TowerAccountLineIdx;
/// <summary>
/// Shared list: run clears and fills it, and upd reads it. Each access goes through the registry.
/// </summary>
public static List<RecordObj> RecordObjs=>Bootstrap.UiRegistry.RecordObjs;

public static void upd(bool isLerp,bool isNew){
  UiManager.closeOpened();
  PannelObj border=UiManager.OpenPannelObj("border"),towerTitleBg=UiManager.OpenPannelObj("towerTitleBg");
  BottomBtn.openBtnA(Lang.text("确定"));
  if(isLerp)RedBg.lerp();
  RedBg.down();
  // Maps each visible slot on the current page to its index in RecordObjs.
  int[] realIdxs=PgeUiMod.realIdxs(EachPgeCnt,PgeIdx.ValueStore,RecordObjs.Count);
  // The page label is drawn only when the records need more than one page.
  if(RecordObjs.Count>EachPgeCnt)PgeUiMod.UpdatePageLabel(EachPgeCnt,PgeIdx.ValueStore,RecordObjs.Count);
  MainIdx.SetFilter(realIdxs.Length,Column);
  ItemRow[] items=UiManager.OpenGridObj("mainItems").activeArr;
  // Draws each grid slot by its position i within the page. Slots past the page's record count
  // show the empty look.
  Utils.iteri<ItemRow>().Invoke(FSharpFunc<int,FSharpFunc<ItemRow,Unit>>.FromConverter(i=>FSharpFunc<ItemRow,Unit>.FromConverter(tupledArg=>{
    TextImg row=tupledArg.Item1;
    IDictionary<string,TextImg> each=tupledArg.Item2;
    if(i==MainIdx.value)setSelBox(row.go);
    if(i<realIdxs.Length){
      var ret=RecordObjs[realIdxs[i]];
      if(ret is RecordObj.Choice1Of3 chr){
        string name=chr.Item.Item1;
        chrObj(each,name);
      }else if(ret is RecordObj.Choice2Of3 equip){
        var item=equip.Item.Item1;var sprNameOpt=equip.Item.Item2;
        equipObj(each,item,false);
        // Equipment held by a battle character also shows that character's small sprite.
        if(sprNameOpt!=null){
          var equiped=each["equiped"].activeGo;
          UiManager.setSprite("chrSqSmall",sprNameOpt.Value,each["chrSpriteEquiped"].img);
        }
      }else if(ret is RecordObj.Choice3Of3 evt){
        var item=evt.Item.Item1;
        eventObj(each,item);
      }
    }else{
      var empty=each["empty"].activeGo;
    }
    return null;
  }))).Invoke(items);
  // Top text: the stage level, coloured by level, joined with the battle time. When isNew is set,
  // the time carries a new-record tag.
  setTopBtn3(UiTool.joinByDot.Invoke(new[]{
    UiManager.hexC(uiColStr.ColorForLevel(DistanceLimits.towerColLv(SaveData.TowerStageLv))).Invoke(UiTool.lvStr(SaveData.TowerStageLv+1)),
    UiTool.secondStr(SaveData.TowerBtlTime)+(isNew?" "+Lang.text("新纪录"):""),
  }));
  // Assumes the page has at least one record and the cursor index is below realIdxs.Length.
  var selected=RecordObjs[realIdxs[MainIdx.value]];
  string middleText;
  if(selected is RecordObj.Choice1Of3 killed){
    middleText=Lang.text(killed.Item.Item1)+Utils.NewLine+Lang.text("击杀敌人个数")+": "+UiManager.hexC("blue").Invoke(killed.Item.Item2.ToString(CultureInfo.InvariantCulture));
  }else if(selected is RecordObj.Choice2Of3 equipRow){
    Tuple<string[],string> info=EquipUiMod.info(equipRow.Item.Item1);
    string[] lines=info.Item1;
    // Indexing lines.Length-2 and lines.Length-1 requires info to return at least two lines.
    string[] upper=Utils.op_DotDotGreater<string>(lines.Length-2,FSharpFunc<int,string>.FromConverter(index=>lines[index]));
    middleText=UiTool.joinBy(Utils.NewLine,new[]{UiTool.joinByDot.Invoke(upper),lines[lines.Length-2],lines[lines.Length-1],info.Item2});
  }else{
    var used=(RecordObj.Choice3Of3)selected;
    middleText=Lang.text(Utils.enumStr<GameEvent>(used.Item.Item1))+Utils.NewLine+Lang.text("使用次数")+": "+UiManager.hexC("blue").Invoke(used.Item.Item2.ToString(CultureInfo.InvariantCulture));
  }
  setMiddleText(false,middleText);
}

public static void run(bool isNew){
  UiInputMod.ColdTime.reset();
  UiManager.setOfst("UP0",0);
  PgeIdx.value=0;
  MainIdx.Reset();
  RecordObjs.Clear();
  // Records are grouped in a fixed order: kill counts by count descending, then equipment, then
  // event use counts by count descending.
  foreach(var x in SaveData.TowerChrKilledDict.OrderByDescending(y=>y.Value))RecordObjs.Add(RecordObj.NewChoice1Of3(Tuple.Create(x.Key,x.Value)));
  var btlChrs=SaveData.btlChrs();
  var equips=SaveData.Equips.Select((x,i)=>{
    // Finds the first battle character whose EquipList contains this equipment's index in
    // SaveData.Equips.
    FSharpOption<int> chrIdx=Utils.tryFindIndex<ChrPlus>().Invoke(FSharpFunc<ChrPlus,bool>.FromConverter(y=>y.EquipList.Exists(z=>z==i))).Invoke(btlChrs);
    FSharpOption<string> chrName=chrIdx!=null?FSharpOption<string>.Some(btlChrs[chrIdx.Value].ChrName):FSharpOption<string>.None;
    // Unequipped items get order 1000, so they sort after equipped ones.
    int chrOrder=chrIdx!=null?chrIdx.Value:1000;
    return Tuple.Create(x,chrName,chrOrder);
  }).OrderByDescending(x=>x.Item1.level).OrderBy(x=>x.Item3);
  foreach(var x in equips)RecordObjs.Add(RecordObj.NewChoice2Of3(Tuple.Create(x.Item1,x.Item2)));
  foreach(var x in SaveData.TowerEvtDict.OrderByDescending(y=>y.Value))RecordObjs.Add(RecordObj.NewChoice3Of3(Tuple.Create(x.Key,x.Value)));
  PgeUiMod.setLtrtf(EachPgeCnt,RecordObjs.Count,PgeIdx);
  UiManager.OpenGridObj("mainItems").setCnt(EachPgeCnt);
  upd(true,isNew);
  setMainUpd(FSharpFunc<Unit,Unit>.FromConverter(_=>{
    // A page change resets the cursor before redrawing. Otherwise a cursor change alone triggers
    // the redraw.
    if(PgeIdx.FilterStore.Invoke(null)){MainIdx.Reset();upd(false,isNew);}else if(MainIdx.FilterStore.Invoke(null))upd(false,isNew);
    return null;
  }));
  setOnPressA(FSharpFunc<Unit,Unit>.FromConverter(_=>{
    SoundEffects.playGo("toFight3");
    return BtlFlow.Restart.Invoke(null);
  }));
}

}
}
