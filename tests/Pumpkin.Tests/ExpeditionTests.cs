using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Pumpkin.Tests
{
    public class ExpeditionTests
    {
        readonly ITestOutputHelper output;
        public ExpeditionTests(ITestOutputHelper o) { output = o; }

        int Mark() => PlayerLoop.LogLines.Count;
        string Since(int m) => string.Join("\n", PlayerLoop.LogLines.Skip(m));

        void Walk(KeyCode key, Func<bool> until) { for (int i = 0; i < 1200 && !until(); i++) PlayerLoop.RunFrame(Game.FrameTime, key); Assert.True(until()); }
        void Show(string what) => output.WriteLine(what + ": room " + SaveData.RoomIdx + " z " + HeroMod.chr().bodyTfsData.rootTf.position.z + " btn " + BottomBtn.isBtnOn() + " work " + SaveData.HasWork + " bag " + string.Join(",", SaveData.BoxObjs.Select(b => b.Item1.ToString() + b.Item2)) + " out " + string.Join(",", SaveData.OutBoxObjs.Select(b => b.Item1.ToString() + b.Item2)) + " | " + string.Join(",", UiManager.OpenedPannelObjNames.Concat(UiManager.OpenedGridObjNames)));

        [Fact]
        public void Scratch()
        {
            Game.Boot(); UiInputMod.stopAll(); UiManager.closeOpened(); BackMod.clear();
            FileInfoUi.setInfo(); FileInfoUi.crudNewFile(0);
            SaveData.FightTut = null;
            var m = Mark();
            FileInfoUi.Start.Invoke(null);
            Game.Frames(400);
            output.WriteLine("opened: " + string.Join(",", UiManager.OpenedPannelObjNames.Concat(UiManager.OpenedGridObjNames)));
            var c = SaveDataFunc.chrPlus("knightA0", new BodyGift[0]); c.isBtl = true; SaveData.ChrPluss.Add(c);
            UiInputMod.stopAll(); UiManager.closeOpened(); BackMod.clear();
            MapPannel.run(0, 0);
            Game.Frames(5);
            output.WriteLine("after map: " + string.Join(",", UiManager.OpenedPannelObjNames.Concat(UiManager.OpenedGridObjNames)));
            Game.Press(Game.Confirm);
            output.WriteLine("after confirm: " + string.Join(",", UiManager.OpenedPannelObjNames.Concat(UiManager.OpenedGridObjNames)));
            var box = RoomObj.NewRoomBox(new[] { Tuple.Create(BoxObj.NewBaseRscBox(BaseRsc.Meat), 2) });
            SaveData.Maps[0] = new MapInfo(SaveData.Maps[0].eyeFlags, SaveData.Maps[0].mapName, 0, new[] { box, RoomObj.NewRoomEvt(GameEvent.Fountain), box });
            Game.Press(UnityEngine.KeyCode.Return);
            Game.Frames(600);
            output.WriteLine("room " + SaveData.RoomIdx + " step " + BtlFlow.Step + " z " + HeroMod.chr().bodyTfsData.rootTf.position.z);
            Walk(KeyCode.D, () => OtherScene.isInMiddle());
            Game.Frames(3);
            Show("middle");
            Game.Press(Game.Confirm, 30);
            Show("inspect");
            Game.Press(Game.Confirm, 30);
            Show("force");
            Game.Press(Game.Confirm, 30);
            Show("take");
            Game.Press(Game.Back, 30);
            Show("back");
            Walk(KeyCode.D, () => OtherScene.isFaceDoor());
            Game.Frames(3);
            Show("door");
            Game.Press(Game.Confirm, 200);
            Show("next");
            output.WriteLine("after explore: " + string.Join(",", UiManager.OpenedPannelObjNames.Concat(UiManager.OpenedGridObjNames)));
            output.WriteLine(Since(m));
        }
    }
}
