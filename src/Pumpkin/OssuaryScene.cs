/*
 * Sets up and runs the ossuary hub scene, keeping all of its state in shared SceneSettings through
 * the static properties here. init reads the ossuary prop's marked children into two lookups: a
 * key-to-z dictionary and the same entries sorted by z with indices. It also caches materials,
 * coffin slots, crystals, lights and effects. run shows the scene, picks a start z from the return
 * reason, resets effects, and hands HeroMod a step-sound callback and a blink-target function.
 * Positions are compared along z only: curObjNameCore finds the nearest object, blinkPos picks the
 * next one to jump to, and playStepSfx checks bone-line spans. init must run before run and the
 * update methods, because they read the arrays and objects it fills.
 */
using Bootstrap;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pumpkin
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class OssuaryScene
    {
        /// <summary>
        /// Returns the shared SceneSettings.OpacityLevels array itself; playStepSfx reads its first
        /// element as the maximum pitch value for bone steps.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Single[] Params
        {
            get
            {
                return (SceneSettings.OpacityLevels);
            }
        }

        //--GameObject--
        [CompilationMapping(SourceConstructFlags.Value)]
        public static GameObject OssuaryObj
        {
            get { return SceneSettings.OssuaryObj; }
            set { SceneSettings.OssuaryObj = value; }
        }

        /// <summary>
        /// Maps each object key to its z position: the child's name with its double underscores
        /// removed, plus demonMeat at z 0. Filled by init and read by run to find start positions.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static IDictionary<string, Single> OssuaryObjDict
        {
            get { return SceneSettings.OssuaryObjDict; }
            set { SceneSettings.OssuaryObjDict = value; }
        }

        /// <summary>
        /// Holds the same entries as OssuaryObjDict, sorted by ascending z, each carrying its index
        /// in that order, so Item3 of an entry equals its array position. curObjNameCore and
        /// blinkPos search this array.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Tuple<string, Single, int>[] OssuaryObjs
        {
            get { return SceneSettings.OssuaryObjs; }
            set { SceneSettings.OssuaryObjs = value; }
        }

        /// <summary>
        /// Each pair is the z span (low, high) of one boneLine child, ordered by OrderPairFunc;
        /// playStepSfx plays bone steps when the hero's z lies strictly inside any span.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Tuple<Single, Single>[] BoneLines
        {
            get { return SceneSettings.BoneLines; }
            set { SceneSettings.BoneLines = value; }
        }
        /// <summary>
        /// One entry per child of __coffins/coffins in the order Utils.children returns them. Each
        /// entry holds the slot transform, its first child (shown while a character fills the slot)
        /// and the first Light in its subtree, inactive ones included.
        /// </summary>
        internal static Tuple<Transform, GameObject, Light>[] CoffinObjs
        {
            get { return SceneSettings.CoffinObjs; }
            set { SceneSettings.CoffinObjs = value; }
        }
        /// <summary>
        /// Children of demon/__crystals in order; updDemonSoulCrystals shows only the first
        /// SaveData.Difficulty of them.
        /// </summary>
        internal static GameObject[] DemonSoulCrystals
        {
            get { return SceneSettings.DemonSoulCrystals; }
            set { SceneSettings.DemonSoulCrystals = value; }
        }
        internal static GameObject DemonRedLight
        {
            get { return SceneSettings.DemonRedLight; }
            set { SceneSettings.DemonRedLight = value; }
        }
        internal static GameObject DemonTutRedLight
        {
            get { return SceneSettings.DemonTutRedLight; }
            set { SceneSettings.DemonTutRedLight = value; }
        }
        internal static GameObject BigFire
        {
            get { return SceneSettings.BigFire; }
            set { SceneSettings.BigFire = value; }
        }
        internal static GameObject BigBlood
        {
            get { return SceneSettings.BigBlood; }
            set { SceneSettings.BigBlood = value; }
        }
        //--Color--
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Color Green
        {
            // CoffinVisualUpdater colours a coffin light with this for a character whose IsBattle
            // is set.
            get
            {
                return (SceneSettings.SafeColor);
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static Color Red
        {
            // Used by CoffinVisualUpdater for a coffin whose character has RepairDayCount above
            // zero.
            get
            {
                return (SceneSettings.DangerColor);
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Color Yellow
        {
            // Used by CoffinVisualUpdater for the coffin just filled and for characters with
            // CrudDayCount above zero.
            get
            {
                return (SceneSettings.WarningColor);
            }
        }
        /// <summary>
        /// Turns an object key into its display label. Keys not listed come back unchanged, so the
        /// empty string that curObjNameCore gives when nothing is near stays empty.
        /// </summary>
        internal static string objName(string _arg1)
        {
            string stringLiteral;
            string str = _arg1;
            if (string.Equals(str, "demonMeat"))
            {
                stringLiteral = "恶魔祭坛";
            }
            else if (string.Equals(str, "bloodAltar"))
            {
                stringLiteral = "血之祭坛";
            }
            else if (string.Equals(str, "equipment"))
            {
                stringLiteral = "锻造台";
            }
            else if (string.Equals(str, "coffins"))
            {
                stringLiteral = "棺材";
            }
            else if (string.Equals(str, "bonetable"))
            {
                stringLiteral = "骨架台";
            }
            else if (string.Equals(str, "boneFire"))
            {
                stringLiteral = "篝火";
            }
            else if (string.Equals(str, "book"))
            {
                stringLiteral = "书架";
            }
            else if (string.Equals(str, "door"))
            {
                stringLiteral = "选择区域";
            }
            else if (string.Equals(str, "shelf"))
            {
                stringLiteral = "干尸展示架";
            }
            else if (string.Equals(str, "challengeDoor"))
            {
                stringLiteral = "挑战模式";
            }
            else
            {
                string str2 = str;
                stringLiteral = str2;
            }
            return stringLiteral;
        }
        /// <summary>
        /// Returns the key of the OssuaryObjs entry whose z is nearest the hero's root z. It
        /// returns the empty string when the hero is beyond reach of that object, or stands at the
        /// door facing away.
        /// </summary>
        internal static string curObjNameCore()
        {
            Single curPosZ;
            {
                // Only the z coordinate of the hero's root transform is used; x and y play no part
                // in choosing the object.
                var outputPattern = HeroMod.chr().bodyTfsData.rootTf.position;
                curPosZ = outputPattern.z;
            }
            Tuple<string, Single, int> tupledArg;
            // MinBy throws on an empty array, so init must have filled OssuaryObjs first; after
            // init the array holds at least the demonMeat entry.
            tupledArg = ArrayModule.MinBy<Tuple<string, Single, int>, Single>(new ObjDistanceFunc(curPosZ), OssuaryObjs);
            Single distp = tupledArg.Item2;
            var x = tupledArg.Item1;
            Single distx = Math.Abs(curPosZ - distp);
            bool outputPattern2;
            {
                Single a;
                // Coffins use a fixed reach of 1.0 while every other object uses
                // DistanceLimits.CheckDis. For example, with the hero at z 5.5 and the coffins at
                // 4.0, distx is 1.5, so the result is empty even if CheckDis is larger.
                if (string.Equals(x, "coffins"))
                {
                    a = 1.0f;
                }
                else
                {
                    a = (DistanceLimits.CheckDis);
                }
                outputPattern2 = (distx > a);
            }
            if (outputPattern2)
            {
                return ("");
            }
            else
            {
                // The door only counts while HeroMod.IsFwdRight is true; otherwise standing at the
                // door gives the empty string, as if nothing were near.
                if (string.Equals(x, "door"))
                {
                    if (HeroMod.IsFwdRight)
                    {
                        return (x);
                    }
                    else
                    {
                        return ("");
                    }
                }
                else
                {
                    return (x);
                }
            }
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpFunc<Unit, string> curObjStr
        {
            // blinkPos compares this provider's result with the labels objName returns for door
            // and coffins, not with the raw keys.
            get
            {
                return (SceneSettings.NameProvider);
            }
        }

        //--Mat--
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static Material CoffinMat
        {
            get { return SceneSettings.CoffinMat; }
            set { SceneSettings.CoffinMat = value; }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        internal static Material BoneMat0
        {
            get { return SceneSettings.BoneMat0; }
            set { SceneSettings.BoneMat0 = value; }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        internal static Material BoneMat1
        {
            get { return SceneSettings.BoneMat1; }
            set { SceneSettings.BoneMat1 = value; }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        internal static Material BloodAltarMat0
        {
            get { return SceneSettings.BloodAltarMat0; }
            set { SceneSettings.BloodAltarMat0 = value; }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        internal static Material BloodAltarMat1
        {
            get { return SceneSettings.BloodAltarMat1; }
            set { SceneSettings.BloodAltarMat1 = value; }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static int BlinkStat
        {
            get { return SceneSettings.BlinkStat; }
            set { SceneSettings.BlinkStat = value; }
        }

        /// <summary>
        /// Returns false at the door and at demonMeat, and true everywhere else. That includes when
        /// no object is near and curObjNameCore returns the empty string.
        /// </summary>
        public static Boolean isNeedRot90()
        {
            string str;
            {
                str = curObjNameCore();
            }
            if (string.Equals(str, "door"))
            {
                return (false);
            }
            else
            {
                return (!(string.Equals(str, "demonMeat")));
            }
        }

        /// <summary>
        /// Resets all five outline materials to a 0.6-wide black outline, then gives at most one
        /// group a 2.0-wide red outline. The branches are checked in order, and the first whose
        /// tutorial flag and count test passes wins.
        /// </summary>
        public static void setMat()
        {
            // CoffinMat comes from sharedMaterial, so its outline change reaches every renderer
            // sharing it; the other four are the per-renderer material instances taken in init.
            CoffinMat.SetColor("_OutlineColor", Color.black);
            BoneMat0.SetColor("_OutlineColor", Color.black);
            BoneMat1.SetColor("_OutlineColor", Color.black);
            BloodAltarMat0.SetColor("_OutlineColor", Color.black);
            BloodAltarMat1.SetColor("_OutlineColor", Color.black);
            CoffinMat.SetFloat("_OutlineWidth", 0.6f);
            BoneMat0.SetFloat("_OutlineWidth", 0.6f);
            BoneMat1.SetFloat("_OutlineWidth", 0.6f);
            BloodAltarMat0.SetFloat("_OutlineWidth", 0.6f);
            BloodAltarMat1.SetFloat("_OutlineWidth", 0.6f);
            // The bone table is highlighted while the CrudChr flag is set and fewer than three
            // skeletons exist; only if that fails are the coffins considered, then the blood
            // altar.
            if ((SaveData.OtherTutDict[OtherTutTyp.CrudChr]) && (SaveData.Skeletons.Count < 3))
            {
                BoneMat0.SetColor("_OutlineColor", Color.red);
                BoneMat1.SetColor("_OutlineColor", Color.red);
                BoneMat0.SetFloat("_OutlineWidth", 2.0f);
                BoneMat1.SetFloat("_OutlineWidth", 2.0f);
            }
            else if ((SaveData.OtherTutDict[OtherTutTyp.FstBattle]) && (SaveData.btlChrs().Length < 3))
            {
                CoffinMat.SetColor("_OutlineColor", Color.red);
                CoffinMat.SetFloat("_OutlineWidth", 2.0f);
            }
            else if ((SaveData.MaxDiffculty > 0) && (SaveData.OtherTutDict[OtherTutTyp.DemonSoul]))
            {
                BloodAltarMat0.SetColor("_OutlineColor", Color.red);
                BloodAltarMat1.SetColor("_OutlineColor", Color.red);
                BloodAltarMat0.SetFloat("_OutlineWidth", 2.0f);
                BloodAltarMat1.SetFloat("_OutlineWidth", 2.0f);
            }
        }

        /// <summary>
        /// Must run once before run, because every property it assigns is read there. It fills the
        /// object lookups, caches materials and effect objects, and hides the big fire and blood.
        /// </summary>
        public static void init()
        {
            Tuple<GameObject, FSharpFunc<Unit, Unit>, FSharpFunc<int[], Unit>> ossuaryTuple;
            {
                // The ossuary prop comes from the ImpPropDict entry keyed ossuary; only its
                // GameObject (Item1) is used here.
                ossuaryTuple = MapMod.ImpPropDict["ossuary"];
            }
            var obj = ossuaryTuple.Item1;
            OssuaryObj = (obj);
            // HeroMod.IsInOssuary becomes a check of whether the ossuary object is active in the
            // hierarchy, evaluated each time it is called.
            HeroMod.IsInOssuary = new OssuaryActiveFunc();
            Tuple<string, Single>[] dict1;
            {
                // demonMeat has no marker child of its own, so it is placed at z 0 by hand, ahead
                // of the scanned entries.
                var op_AppendItem = (new Tuple<string, Single>("demonMeat", 0.0f));
                Tuple<string, Single>[] tupleArray1;
                {
                    var source = Utils.children(OssuaryObj.transform);
                    // Only children whose names begin with two underscores are kept, and each
                    // becomes (name without any __, world z); a child named __boneFire, for
                    // example, becomes the key boneFire.
                    tupleArray1 = Utils.addHead(op_AppendItem, Utils.op_BarGreaterGreater<Transform, Tuple<string, Single>>(Utils.filter<Transform>().Invoke(new HiddenNameFilter()).Invoke(source), new TransformToNamedPos()));
                }
                dict1 = (tupleArray1);
            }
            OssuaryObjDict = ExtraTopLevelOperators.CreateDictionary<string, Single>(dict1);
            var projection2 = new TupleSecondSelector();
            Tuple<string, Single>[] _arg1;
            {
                var source = OssuaryObjDict;
                // The dictionary is turned back into (key, z) pairs and then sorted by z, so the
                // dictionary's own iteration order does not affect OssuaryObjs.
                _arg1 = Utils.toArray<Tuple<string, Single>>().Invoke(SeqModule.Map<KeyValuePair<string, Single>, Tuple<string, Single>>(new KeyValueToTuple(), source));
            }
            var dict = ArrayModule.SortBy<Tuple<string, Single>, Single>(projection2, _arg1);
            // Each sorted pair gets its position as a third item; for example, pairs at z 0, 3 and
            // 8 become indices 0, 1 and 2.
            OssuaryObjs = Utils.mapi<Tuple<string, Single>, Tuple<string, Single, int>>().Invoke(new IndexedTupleFunc()).Invoke(dict);
            {
                // These hierarchy paths are fixed. Transform.Find returns null for a path that
                // does not exist, and the GetComponent or gameObject access that follows then
                // throws, stopping init.
                CoffinMat = OssuaryObj.transform.Find("__coffins/coffins/0").GetComponent<MeshRenderer>().sharedMaterial;
                BoneMat0 = OssuaryObj.transform.Find("__bonetable/boneTable/table_b").GetComponent<MeshRenderer>().material;
                BoneMat1 = OssuaryObj.transform.Find("__bonetable/boneTable/fi_vil_forge_stone_large1").GetComponent<MeshRenderer>().material;
                BloodAltarMat0 = OssuaryObj.transform.Find("demon/Goblet").GetComponent<MeshRenderer>().material;
                BloodAltarMat1 = OssuaryObj.transform.Find("demon/Altar").GetComponent<MeshRenderer>().material;
                // Each boneLine child contributes the z positions of its first two children as one
                // span, put into ascending order before it is stored.
                BoneLines = Utils.op_BarGreaterGreater<Tuple<Single, Single>, Tuple<Single, Single>>(Utils.op_BarGreaterGreater<Transform, Tuple<Single, Single>>(Utils.children(OssuaryObj.transform.Find("boneLine")), new BoneLinePointsFunc()), new OrderPairFunc());
                CoffinObjs = Utils.op_BarGreaterGreater<Transform, Tuple<Transform, GameObject, Light>>(Utils.children(OssuaryObj.transform.Find("__coffins/coffins")), new CoffinTupleFunc());
                DemonSoulCrystals = Utils.op_BarGreaterGreater<Transform, GameObject>(Utils.children(OssuaryObj.transform.Find("demon/__crystals")), new TransformToGameObject());
                DemonRedLight = (OssuaryObj.transform.Find("demon/__redLight").gameObject);
                DemonTutRedLight = (OssuaryObj.transform.Find("demon/__tutRedLight").gameObject);
                BigFire = (OssuaryObj.transform.Find("__boneFire/__bigFire").gameObject);
                BigBlood = (OssuaryObj.transform.Find("__bloodAltar/__bigBlood").gameObject);
                // The big fire and blood effects start hidden; run hides them again on every
                // return, and playBigFire shows the fire.
                BigFire.SetActive(false);
                BigBlood.SetActive(false);
            }
        }

        /// <summary>
        /// Shows the tutorial red light under the same condition setMat uses for the blood altar,
        /// then shows crystal i only while i is below SaveData.Difficulty; Difficulty 2, for
        /// example, shows crystals 0 and 1.
        /// </summary>
        public static void updDemonSoulCrystals()
        {
            Boolean isTutDemonRed;
            {
                isTutDemonRed = ((SaveData.MaxDiffculty > 0) && (SaveData.OtherTutDict[OtherTutTyp.DemonSoul]));
            }
            DemonTutRedLight.SetActive(isTutDemonRed);
            GameObject[] source;
            {
                source = DemonSoulCrystals;
            }
            Utils.iteri<GameObject>().Invoke(new CrystalActivator()).Invoke(source);
        }
        /// <summary>
        /// Plays the crudBlood effect at the position of coffin slot idx. idx must lie within
        /// CoffinObjs, or the array access throws.
        /// </summary>
        public static void crudBlood(int idx)
        {
            Transform ossuaryTransform;
            {
                var _ = CoffinObjs[idx];
                var ossuaryTransform2 = _.Item1;
                ossuaryTransform = (ossuaryTransform2);
            }
            EffectPlayer.showOneObj("crudBlood", ossuaryTransform.position);
        }
        /// <summary>
        /// Refreshes every coffin slot. A Some index lights that slot yellow ahead of its
        /// character's own state; None colours every slot by state alone.
        /// </summary>
        public static void updCoffinsCore(FSharpOption<int> idx)
        {
            Tuple<Transform, GameObject, Light>[] source;
            {
                source = CoffinObjs;
            }
            Utils.iteri<Tuple<Transform, GameObject, Light>>().Invoke(new CoffinVisualUpdater(idx)).Invoke(source);
        }

        public static void updCoffins()
        {
            // null is the F# None value here, so no slot is singled out and each light follows its
            // character's state.
            updCoffinsCore(null);
        }

        /// <summary>
        /// The coffin of the body just made is lit yellow.
        /// </summary>
        public static void updCoffinsOnCrud(int idx)
        {
            updCoffinsCore(FSharpOption<int>.Some(idx));
        }

        /// <summary>
        /// The red light burns over the demon while any soul crystal is set.
        /// </summary>
        public static void updDemonRedLight()
        {
            DemonRedLight.SetActive(SaveData.Difficulty > 0);
        }

        /// <summary>
        /// Turning the fire off and on again restarts it if it was already showing.
        /// </summary>
        public static void playBigFire()
        {
            BigFire.SetActive(false);
            BigFire.SetActive(true);
        }

        /// <summary>
        /// Chooses bone sounds when the hero's z lies strictly inside any BoneLines span, else
        /// concrete sounds. A turn step uses 0.4 (0.6/1.5) of the material's pitch value, so
        /// concrete's 1.5 becomes 0.6.
        /// </summary>
        internal static void playStepSfx(Boolean isTurn)
        {
            Single posz;
            {
                var posx = HeroMod.chr().bodyTfsData.rootTf.position;
                posz = posx.z;
            }
            var isBone = Utils.exists<Tuple<Single, Single>>().Invoke(new BoneLineCrossFilter(posz)).Invoke(BoneLines);
            Tuple<string, Single> returnPattern;
            if (isBone)
            {
                returnPattern = (new Tuple<string, Single>("bone", OssuaryScene.Params[0]));
            }
            else
            {
                returnPattern = (new Tuple<string, Single>("concrete", 1.5f));
            }
            var mat = returnPattern.Item1;
            var maxPitch = returnPattern.Item2;
            // A random clip is drawn from the SfxArrDict list for the chosen material and played
            // on StoneAudioSrc; the turn-scaled value goes as the last argument.
            SoundEffects.play(SoundEffects.StoneAudioSrc, Utils.rdmEle(SoundEffects.SfxArrDict[mat]), 1.0f, isTurn ? ((0.6f / 1.5f) * maxPitch) : (maxPitch));
        }
        /// <summary>
        /// Picks the z to blink to in the given direction and returns it with the direction. The
        /// nearest object is the target if it lies ahead and beyond CheckDis; otherwise the
        /// neighbour in the blink direction is used, and the door/coffins shortcut can override
        /// both.
        /// </summary>
        internal static Tuple<Boolean, Single> blinkPos(Boolean isFwd)
        {
            var chr = HeroMod.chr();
            Int32 mc;
            if (isFwd)
            {
                mc = 1;
            }
            else
            {
                mc = (-1);
            }
            var bc = mc;
            Single curPosZ;
            {
                var outputPattern = chr.bodyTfsData.rootTf.position;
                curPosZ = outputPattern.z;
            }
            Tuple<string, Single, int> tupledArg;
            tupledArg = ArrayModule.MinBy<Tuple<string, Single, int>, Single>(new BlinkDistanceFunc(curPosZ), OssuaryObjs);
            Single distp = tupledArg.Item2;
            Int32 idx = tupledArg.Item3;
            Int32 idx1;
            // Say objects lie at z 0, 3 and 8, CheckDis is 0.5 and the hero blinks forward. From z
            // 2.0 the nearest, z 3, is 1.0 away and ahead, so the hero goes there. From 2.8 it is
            // only 0.2 away, so index 1 + 1 = 2 (z 8) is taken.
            if ((Math.Abs(curPosZ - distp) > DistanceLimits.CheckDis) && ((isFwd && (curPosZ < distp)) || ((!isFwd) && (curPosZ > distp))))
            {
                idx1 = idx;
            }
            else
            {
                var curNextIdx = idx + bc;
                // The stepped index can be -1 or OssuaryObjs.Length, so Utils.loop is given the
                // bounds 0 and Length-1 along with it.
                idx1 = (Utils.loop(0, OssuaryObjs.Length - 1, curNextIdx));
            }
            Single d;
            // With BlinkStat 1, blinking back while at the door label jumps straight to the
            // coffins and sets 2. With BlinkStat 2, blinking forward at the coffins label jumps to
            // the door and sets 1.
            if ((BlinkStat == 1) && string.Equals(curObjStr.Invoke(null), "选择区域") && (!isFwd))
            {
                BlinkStat = 2;
                // Array Find throws when no entry matches, so this branch needs a coffins entry in
                // OssuaryObjs, just as the next needs a door entry.
                var match = ArrayModule.Find<Tuple<string, Single, int>>(new CoffinFilter(), OssuaryObjs);
                d = (match.Item2);
            }
            else if ((BlinkStat == 2) && string.Equals(curObjStr.Invoke(null), "棺材") && isFwd)
            {
                BlinkStat = 1;
                var match = ArrayModule.Find<Tuple<string, Single, int>>(new DoorFilter(), OssuaryObjs);
                d = (match.Item2);
            }
            else
            {
                // Any blink outside the shortcut resets BlinkStat to 0, so the shortcut applies
                // only to a blink made right after another shortcut blink.
                BlinkStat = 0;
                var match = OssuaryObjs[idx1];
                d = (match.Item2);
            }
            return (new Tuple<Boolean, Single>(isFwd, d));
        }
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Boolean TowerBack
        {
            get { return SceneSettings.TowerBack; }
            set { SceneSettings.TowerBack = value; }
        }
        //--public func--
        public static void run(BackOssuaryStat stat)
        {
            // Resets the blink shortcut before anything else, and passes ossuary to
            // CSharpFunc.setAo before showing the scene and resetting outlines.
            BlinkStat = 0;
            CSharpFunc.setAo.Invoke("ossuary");
            OssuaryObj.SetActive(true);
            setMat();
            // Room.Distance is set to the door's z on every return, whatever the start position
            // turns out to be.
            Room.Distance = OssuaryObjDict["door"];
            BigFire.SetActive(false);
            BigBlood.SetActive(false);
            // The demon red light is turned off here; run does not turn it back on.
            DemonRedLight.SetActive(false);
            IDictionary<string, Single> dict;
            {
                dict = (OssuaryObjDict);
            }
            String beg;
            {
                // The start key must exist in OssuaryObjDict, or the lookup below throws. It is
                // challengeDoor after a tower return, door for BackSafe, book for Book, and
                // coffins for every other stat.
                if (TowerBack)
                {
                    beg = ("challengeDoor");
                }
                else
                {
                    switch (stat)
                    {
                        case BackOssuaryStat.BackSafe:
                            beg = ("door");
                            break;
                        case BackOssuaryStat.Book:
                            beg = ("book");
                            break;
                        default:
                            beg = ("coffins");
                            break;
                    }
                }
            }
            var posz = dict[beg];
            // Cleared right after choosing the start, so TowerBack affects only this one return.
            TowerBack = (false);
            Int32 createHp;
            {
                Int32 mc;
                // This int goes to HeroMod.run as its first argument: 1 (the teleport effect) after
                // a teleport, 2 (the portal effect) after a portal, and 0 otherwise.
                switch (stat)
                {
                    case BackOssuaryStat.TeleportEmer:
                    case BackOssuaryStat.TeleportNormal:
                        mc = 1;
                        break;
                    case BackOssuaryStat.TeleportByPortal:
                        mc = 2;
                        break;
                    default:
                        mc = 0;
                        break;
                }
                createHp = (mc);
            }
            AnimationType ani;
            {
                Int32 mc;
                // The get-up animation plays if the hero was killed by the demon less than 10
                // seconds ago. If killed at Time.time 100, a return at 105 gives GetUp; a return
                // at 111 gives the Idle value of HeroAniTyp.
                if ((HeroMod.KilledByDemonTime + 10.0f) > Time.time)
                {
                    mc = (int)AnimationType.GetUp;
                }
                else
                {
                    mc = (int)HeroAniTyp.Idle;
                }
                ani = ((AnimationType)mc);
            }
            Int32 bcl;
            {
                // The hero faces forward on every return except through the door and from the
                // book.
                switch (stat)
                {
                    case BackOssuaryStat.BackSafe:
                        bcl = 0;
                        break;
                    case BackOssuaryStat.Book:
                        bcl = 0;
                        break;
                    default:
                        bcl = 1;
                        break;
                }
            }
            var createIsFwd = bcl != 0;
            // HeroMod.run receives the step sound callback, plus a pair made of a check that
            // always returns true and the blinkPos function that picks blink targets.
            HeroMod.run(createHp, ani, posz, createIsFwd, new StepSfxInvoker(), new Tuple<FSharpFunc<Unit, Boolean>, FSharpFunc<Boolean, Tuple<Boolean, Single>>>(new AlwaysTrue(), new BlinkPosFunc()));
            // Coffin lights and crystals are refreshed after the hero is placed, so they show the
            // current save data.
            updCoffins();
            updDemonSoulCrystals();
        }

        /// <summary>
        /// Gives the z distance between an entry and a fixed hero z; curObjNameCore uses it as the
        /// MinBy key.
        /// </summary>
        [Serializable]
        internal sealed class ObjDistanceFunc : FSharpFunc<Tuple<string, Single, int>, Single>
        {
            public Single curPosZ;
            internal ObjDistanceFunc(Single curPosZ)
            {
                this.curPosZ = curPosZ;
            }
            public override Single Invoke(Tuple<string, Single, int> tupledArg)
            {
                return Math.Abs(tupledArg.Item2 - curPosZ);
            }
        }

        /// <summary>
        /// Wraps curObjNameCore as an F# function taking unit.
        /// </summary>
        [Serializable]
        internal sealed class NameFunction : FSharpFunc<Unit, string>
        {
            internal NameFunction()
            {
            }
            public override string Invoke(Unit x)
            {
                return curObjNameCore();
            }
        }

        /// <summary>
        /// Wraps objName as an F# string-to-string function.
        /// </summary>
        [Serializable]
        internal sealed class StringTransform : FSharpFunc<string, string>
        {
            internal StringTransform()
            {
            }
            public override string Invoke(string y)
            {
                return objName(y);
            }
        }

        /// <summary>
        /// Runs func1, then passes its string to func2, which is the same order as F# left-to-right
        /// composition.
        /// </summary>
        [Serializable]
        internal sealed class ComposedNameFunction : FSharpFunc<Unit, string>
        {
            public FSharpFunc<Unit, string> func1;
            public FSharpFunc<string, string> func2;
            internal ComposedNameFunction(FSharpFunc<Unit, string> func1, FSharpFunc<string, string> func2)
            {
                this.func1 = func1;
                this.func2 = func2;
            }
            public override string Invoke(Unit x)
            {
                return func2.Invoke(func1.Invoke(x));
            }
        }

        /// <summary>
        /// Returns true only while the ossuary object is active in the hierarchy, so it is false if
        /// the object or any parent is inactive.
        /// </summary>
        [Serializable]
        internal sealed class OssuaryActiveFunc : FSharpFunc<Unit, bool>
        {
            internal OssuaryActiveFunc()
            {
            }
            public override bool Invoke(Unit unitVar0)
            {
                return OssuaryObj.activeInHierarchy;
            }
        }

        /// <summary>
        /// Keeps transforms whose name begins with two underscores; names shorter than two
        /// characters are rejected before any character is indexed.
        /// </summary>
        [Serializable]
        internal sealed class HiddenNameFilter : FSharpFunc<Transform, bool>
        {
            internal HiddenNameFilter()
            {
            }
            public override bool Invoke(Transform x)
            {
                if ((x.name.Length >= 2) && (x.name[0] == '_'))
                {
                    return (x.name[1] == '_');
                }
                else
                {
                    return (false);
                }
            }
        }

        /// <summary>
        /// Removes every __ in the name, not just the leading pair, and takes the world z position
        /// of the marker.
        /// </summary>
        [Serializable]
        internal sealed class TransformToNamedPos : FSharpFunc<Transform, Tuple<string, Single>>
        {
            internal TransformToNamedPos()
            {
            }
            public override Tuple<string, Single> Invoke(Transform x)
            {
                return (new Tuple<string, Single>(x.name.Replace("__", ""), x.position.z));
            }
        }

        /// <summary>
        /// Sort key for init: the z of a (key, z) pair.
        /// </summary>
        [Serializable]
        internal sealed class TupleSecondSelector : FSharpFunc<Tuple<string, Single>, Single>
        {
            internal TupleSecondSelector()
            {
            }
            public override Single Invoke(Tuple<string, Single> tupledArg)
            {
                return tupledArg.Item2;
            }
        }

        /// <summary>
        /// Turns a dictionary entry into a (key, z) tuple so it can be sorted by z.
        /// </summary>
        [Serializable]
        internal sealed class KeyValueToTuple : FSharpFunc<KeyValuePair<string, Single>, Tuple<string, Single>>
        {
            internal KeyValueToTuple()
            {
            }
            public override Tuple<string, Single> Invoke(KeyValuePair<string, Single> x)
            {
                return (new Tuple<string, Single>(x.Key, x.Value));
            }
        }

        /// <summary>
        /// Appends the index that Utils.mapi passes in as the third item, giving each sorted entry
        /// its position.
        /// </summary>
        [Serializable]
        internal sealed class IndexedTupleFunc : OptimizedClosures.FSharpFunc<int, Tuple<string, Single>, Tuple<string, Single, int>>
        {
            internal IndexedTupleFunc()
            {
            }
            public override Tuple<string, Single, int> Invoke(int i, Tuple<string, Single> tupledArg)
            {
                return (new Tuple<string, Single, int>(tupledArg.Item1, tupledArg.Item2, i));
            }
        }

        /// <summary>
        /// Each boneLine child needs at least two children, because GetChild throws for an index
        /// out of range.
        /// </summary>
        [Serializable]
        internal sealed class BoneLinePointsFunc : FSharpFunc<Transform, Tuple<Single, Single>>
        {
            internal BoneLinePointsFunc()
            {
            }
            public override Tuple<Single, Single> Invoke(Transform x)
            {
                return (new Tuple<Single, Single>(x.GetChild(0).position.z, x.GetChild(1).position.z));
            }
        }

        /// <summary>
        /// Puts the smaller value first, so (7, 4) becomes (4, 7); BoneLineCrossFilter only works
        /// on spans in this order.
        /// </summary>
        [Serializable]
        internal sealed class OrderPairFunc : FSharpFunc<Tuple<Single, Single>, Tuple<Single, Single>>
        {
            internal OrderPairFunc()
            {
            }
            public override Tuple<Single, Single> Invoke(Tuple<Single, Single> tupledArg)
            {
                var a = tupledArg.Item1;
                var b = tupledArg.Item2;
                if (a > b)
                {
                    return (new Tuple<Single, Single>(b, a));
                }
                else
                {
                    return (new Tuple<Single, Single>(a, b));
                }
            }
        }

        /// <summary>
        /// GetComponentInChildren with true also finds lights on inactive objects, and it checks
        /// the slot itself before its children.
        /// </summary>
        [Serializable]
        internal sealed class CoffinTupleFunc : FSharpFunc<Transform, Tuple<Transform, GameObject, Light>>
        {
            internal CoffinTupleFunc()
            {
            }
            public override Tuple<Transform, GameObject, Light> Invoke(Transform x)
            {
                return (new Tuple<Transform, GameObject, Light>(x, x.GetChild(0).gameObject, x.GetComponentInChildren<Light>(true)));
            }
        }

        [Serializable]
        internal sealed class TransformToGameObject : FSharpFunc<Transform, GameObject>
        {
            internal TransformToGameObject()
            {
            }
            public override GameObject Invoke(Transform x)
            {
                return (x.gameObject);
            }
        }

        /// <summary>
        /// Crystal i is active only when i is below SaveData.Difficulty, so Difficulty 0 hides
        /// every crystal.
        /// </summary>
        [Serializable]
        internal sealed class CrystalActivator : OptimizedClosures.FSharpFunc<int, GameObject, Unit>
        {
            internal CrystalActivator()
            {
            }
            public override Unit Invoke(int i, GameObject x)
            {
                x.SetActive((i < SaveData.Difficulty));
                return (null);
            }
        }

        /// <summary>
        /// Slots beyond SaveData.ChrPluss.Count have their first child hidden and their light left
        /// as it was. Filled slots get a light colour by priority: the marked index yellow, then
        /// battle green, repair red, crud yellow, else black.
        /// </summary>
        [Serializable]
        internal sealed class CoffinVisualUpdater : OptimizedClosures.FSharpFunc<int, Tuple<Transform, GameObject, Light>, Unit>
        {
            public FSharpOption<int> idx;
            internal CoffinVisualUpdater(FSharpOption<int> idx)
            {
                this.idx = idx;
            }
            public override Unit Invoke(int i, Tuple<Transform, GameObject, Light> tupledArg)
            {
                var red = tupledArg.Item2;
                var yellow = tupledArg.Item3;
                if (i < SaveData.ChrPluss.Count)
                {
                    red.SetActive(true);
                    ChrPlus chrPlus;
                    {
                        chrPlus = (SaveData.ChrPluss[i]);
                    }
                    Light light;
                    {
                        light = (yellow);
                    }
                    Color color;
                    // idx is an F# option in which null is None, so it is checked against null
                    // before Value is read.
                    if ((idx != null) && (idx.Value == i))
                    {
                        color = (Yellow);
                    }
                    else if (chrPlus.IsBattle)
                    {
                        color = (Green);
                    }
                    else if (chrPlus.RepairDayCount > 0)
                    {
                        color = (Red);
                    }
                    else if (chrPlus.CrudDayCount > 0)
                    {
                        color = (Yellow);
                    }
                    else
                    {
                        color = (Color.black);
                    }
                    light.color = (color);
                }
                else
                {
                    red.SetActive(false);
                }
                return (null);
            }
        }

        /// <summary>
        /// Returns true only when Threshold lies strictly between the span's ends, which holds only
        /// for spans ordered low to high; a z exactly on an end counts as outside.
        /// </summary>
        [Serializable]
        internal sealed class BoneLineCrossFilter : FSharpFunc<Tuple<Single, Single>, bool>
        {
            public Single Threshold;
            internal BoneLineCrossFilter(Single Threshold)
            {
                this.Threshold = Threshold;
            }
            public override bool Invoke(Tuple<Single, Single> tupledArg)
            {
                var a = tupledArg.Item1;
                var b = tupledArg.Item2;
                if (a < Threshold)
                {
                    return (b > Threshold);
                }
                else
                {
                    return (false);
                }
            }
        }

        /// <summary>
        /// Gives the same z distance as ObjDistanceFunc, used by blinkPos to find the object
        /// nearest the hero.
        /// </summary>
        [Serializable]
        internal sealed class BlinkDistanceFunc : FSharpFunc<Tuple<string, Single, int>, Single>
        {
            public Single curPosZ;
            internal BlinkDistanceFunc(Single curPosZ)
            {
                this.curPosZ = curPosZ;
            }
            public override Single Invoke(Tuple<string, Single, int> tupledArg)
            {
                return Math.Abs(tupledArg.Item2 - curPosZ);
            }
        }

        /// <summary>
        /// Matches the coffins entry, which blinkPos jumps to from the door.
        /// </summary>
        [Serializable]
        internal sealed class CoffinFilter : FSharpFunc<Tuple<string, Single, int>, bool>
        {
            internal CoffinFilter()
            {
            }
            public override bool Invoke(Tuple<string, Single, int> tupledArg)
            {
                return (string.Equals(tupledArg.Item1, "coffins"));
            }
        }

        /// <summary>
        /// Matches the door entry, which blinkPos jumps to from the coffins.
        /// </summary>
        [Serializable]
        internal sealed class DoorFilter : FSharpFunc<Tuple<string, Single, int>, bool>
        {
            internal DoorFilter()
            {
            }
            public override bool Invoke(Tuple<string, Single, int> tupledArg)
            {
                return (string.Equals(tupledArg.Item1, "door"));
            }
        }

        /// <summary>
        /// Passed to HeroMod.run as the step callback; it forwards the turn flag to playStepSfx.
        /// </summary>
        [Serializable]
        internal sealed class StepSfxInvoker : FSharpFunc<Boolean, Unit>
        {
            internal StepSfxInvoker()
            {
            }
            public override Unit Invoke(Boolean isTurn)
            {
                playStepSfx(isTurn);
                return (null);
            }
        }

        /// <summary>
        /// Returns true for every call; it is the first element of the pair handed to HeroMod.run.
        /// </summary>
        [Serializable]
        internal sealed class AlwaysTrue : FSharpFunc<Unit, Boolean>
        {
            internal AlwaysTrue()
            {
            }
            public override Boolean Invoke(Unit _arg1)
            {
                return (true);
            }
        }

        /// <summary>
        /// Wraps blinkPos so HeroMod can ask for a blink target with a direction flag.
        /// </summary>
        [Serializable]
        internal sealed class BlinkPosFunc : FSharpFunc<Boolean, Tuple<Boolean, Single>>
        {
            internal BlinkPosFunc()
            {
            }
            public override Tuple<Boolean, Single> Invoke(Boolean isFwd)
            {
                return (blinkPos(isFwd));
            }
        }
    }
}
