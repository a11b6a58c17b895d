/*
 * Keeps one cached entry per save slot in Infos, which lives in Bootstrap.UiRegistry next to the
 * Start callback, so every reader sees the same array. setInfo fills it from disk, with None
 * (null) for slots whose main save is missing. crudNewFile resets SaveData to a fresh file, zeroes
 * gift and blood progress, writes every save part and caches the new main save string in the slot.
 * continueGame picks a slot, imports its cached string and then loads that slot's other data, so
 * Infos must be filled before it runs.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using UnityEngine;
using UnityEngine.UI;
namespace Pumpkin
{
    public static partial class FileInfoUi
    {
        public static void crudNewFile(int idx)
        {
            SaveData.initNewFile();
            DistanceLimits.FileStartTime = Time.unscaledTime;
            SaveData.FileIdx = idx;
            SaveData.GameTime = 0;
            SaveData.LastPlayTime = UiTool.lastPlayTime();
            SaveData.MaxDiffculty = 0;
            SaveData.Difficulty = 0;
            // A new file's first save goes to the main copy, the one existsImportant looks for.
            SaveData.IsImportantFileBackup = false;
            // Keys are copied into an array first so the reset loop does not write into the
            // dictionary it is enumerating; each existing key keeps its entry but its progress
            // becomes 0.
            var giftKeys = Utils.toArray<string>().Invoke(SaveData.GiftProcDict.Keys);
            Utils.iter<string>().Invoke(new ResetGiftProc()).Invoke(giftKeys);
            var bloodKeys = Utils.toArray<BloodObj>().Invoke(SaveData.BloodProcDict.Keys);
            Utils.iter<BloodObj>().Invoke(new ResetBloodProc()).Invoke(bloodKeys);
            // saveImportant returns the saved text, and caching it lets the panel show or continue
            // this slot without reading it back from disk.
            var s = GameIO.saveImportant();
            Infos[SaveData.FileIdx] = FSharpOption<string>.Some(s);
            SaveDataFunc.crudSaveData();
            GameIO.saveOther();
            GameIO.savePublic();
            GameIO.saveChrRecord();
        }
        public static void continueGame(int idx)
        {
            // F# None is null here, so an empty chosen slot falls back to the first filled one:
            // with Infos [None; Some s; None] and idx 0, fileIdx becomes 1. At least one slot must
            // hold data for this to yield a usable slot.
            var fileIdx = Infos[idx] == null ? ArrayModule.FindIndex<FSharpOption<string>>(new IsInfoPresent(), Infos) : idx;
            Utils.dLog(fileIdx);
            SaveData.FileIdx = fileIdx;
            GameSerDer.setImportObj(Infos[SaveData.FileIdx].Value);
            DistanceLimits.FileStartTime = Time.unscaledTime;
            SaveData.LastPlayTime = UiTool.lastPlayTime();
            GameIO.savePublic();
            GameIO.loadOther(SaveData.FileIdx);
            GameIO.loadChrRecord(SaveData.FileIdx);
            // Tower data is optional per slot, unlike the other and character records, which are
            // loaded unconditionally.
            if (GameIO.existsTowerImportant(SaveData.FileIdx))
            {
                GameIO.loadTowerImportant(SaveData.FileIdx);
            }
        }
        public static FSharpFunc<Unit, Unit> Start
        {
            get
            {
                return Bootstrap.UiRegistry.Start;
            }
            set
            {
                Bootstrap.UiRegistry.Start = value;
            }
        }
        public static FSharpOption<string>[] Infos
        {
            get
            {
                return Bootstrap.UiRegistry.Infos;
            }
            set
            {
                Bootstrap.UiRegistry.Infos = value;
            }
        }
        public static void setInfo()
        {
            // Each slot index up to DistanceLimits.FileCnt goes through LoadFileInfo, and the
            // whole cached array is replaced.
            Infos = Utils.op_DotDotGreater<FSharpOption<string>>(DistanceLimits.FileCnt, new LoadFileInfo());
        }

        internal sealed class EmptyAction : FSharpFunc<Unit, Unit>
        {
            internal EmptyAction()
            {
            }
            public override Unit Invoke(Unit unitVar0)
            {
                return null;
            }
        }

        internal sealed class LoadFileInfo : FSharpFunc<int, FSharpOption<string>>
        {
            internal LoadFileInfo()
            {
            }
            public override FSharpOption<string> Invoke(int i)
            {
                // Only slots whose main save exists are read; the rest become None, the empty
                // state that continueGame and the file panel test for.
                return GameIO.existsImportant(i)
                    ? FSharpOption<string>.Some(GameIO.loadImportant(false, i))
                    : null;
            }
        }

        internal sealed class ResetGiftProc : FSharpFunc<string, Unit>
        {
            internal ResetGiftProc()
            {
            }
            public override Unit Invoke(string x)
            {
                SaveData.GiftProcDict[x] = 0;
                return null;
            }
        }

        internal sealed class ResetBloodProc : FSharpFunc<BloodObj, Unit>
        {
            internal ResetBloodProc()
            {
            }
            public override Unit Invoke(BloodObj x)
            {
                SaveData.BloodProcDict[x] = 0;
                return null;
            }
        }

        internal sealed class IsInfoPresent : FSharpFunc<FSharpOption<string>, bool>
        {
            internal IsInfoPresent()
            {
            }
            public override bool Invoke(FSharpOption<string> x)
            {
                return FSharpOption<string>.get_IsSome(x);
            }
        }
    }
}
