/*
 * Loads character prefabs from asset bundles under "chr/" and keeps Character objects in three
 * dictionaries: templates, the Self set and the Tar set. Bundles are cached in AbDict by lowercase
 * name and stay loaded until clearAbDict. loadFuncsTask brings the Self or Tar set in line with a
 * new name list. setNames first sorts the names into HasNames, which are already present, and
 * AddNames, which must be loaded. Entries not in HasNames are then destroyed, and AddNames are
 * instantiated through Utils.updFuncsTask. Tar characters take textures from EnemyTexDict, so init
 * must have run first.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;


using UnityEngine;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Pumpkin
{
    public static class ChrObjs
    {

        public static GameObject RoomBaseGo { get; set; }

        public static GameObject[] RoomGos { get; set; }
        /// <summary>
        /// Templates animate on unscaled time, sit at DistanceLimits.ChrRenderCamPos and stay
        /// hidden, apart from the Self and Tar sets.
        /// </summary>
        public static Dictionary<string, Character> ChrTmplts { get; } = new Dictionary<string, Character>();
        public static Dictionary<string, Character> SelfChrDict { get; } = new Dictionary<string, Character>();
        public static Dictionary<string, Character> TarChrDict { get; } = new Dictionary<string, Character>();

        /// <summary>
        /// Shared scratch lists that each setNames call clears and refills, so their contents
        /// belong to the most recent call only.
        /// </summary>
        public static List<string> HasNames { get; } = new List<string>();

        public static List<string> AddNames { get; } = new List<string>();

        public static Dictionary<string, AssetBundle> AbDict { get; } = new Dictionary<string, AssetBundle>();

        public static AssetBundle EnemyTexAb { get; set; }

        public static IDictionary<string, Texture> EnemyTexDict { get; set; }

        /// <summary>
        /// Loads the enemy textures, keyed by texture name, that loadFuncsTask puts on Tar
        /// characters. The bundle name follows the chr/ bundles.
        /// </summary>
        public static void init() {
            EnemyTexAb = Utils.loadAb("chr/enemytex");
            EnemyTexDict = ExtraTopLevelOperators.CreateDictionary(Utils.op_BarGreaterGreater(EnemyTexAb.LoadAllAssets<Texture>(), FSharpFunc<Texture, Tuple<string, Texture>>.FromConverter(x => Tuple.Create(x.name, x))));
        }

        /// <summary>
        /// The textures taken by init stay loaded once their bundle is unloaded.
        /// </summary>
        public static void unLoad() {
            Utils.unload(EnemyTexAb);
        }

        /// <summary>
        /// After this, the next chrGo for any name loads its bundle again.
        /// </summary>
        public static void clearAbDict() {
            SeqModule.Iterate(FSharpFunc<AssetBundle, Unit>.FromConverter(ab => {
                Utils.unload(ab);
                return null;
            }), AbDict.Values);
            AbDict.Clear();
        }


        /// <summary>
        /// The bundle is keyed and loaded by the lowercase name, but the prefab inside is looked up
        /// by the name as given. The clone is renamed to drop Unity's "(Clone)" suffix.
        /// </summary>
        public static GameObject chrGo(string name) {
            string nameLow = Utils.lowerStr(name);

            AssetBundle assetBundle;
            if (AbDict.ContainsKey(nameLow))
                assetBundle = AbDict[nameLow];
            else
            {
                assetBundle = Utils.loadAb("chr/" + nameLow);
                AbDict.Add(nameLow, assetBundle);
            }
            var go = UnityEngine.Object.Instantiate(assetBundle.LoadAsset<GameObject>(name));
            go.name = name;
            return go;
        }

        public static void addChrTmplt(string name) {
            // Adding a name twice does nothing, so the first template is kept.
            if (ChrTmplts.ContainsKey(name)) return;
            GameObject chrGo = ChrObjs.chrGo(name);
            // The Animator uses unscaled time, so the template keeps animating while
            // Time.timeScale is zero.
            chrGo.GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
            Character character = Character.crud(chrGo, true, true);
            character.antrData.isUnscaledTime = true;
            character.bodyTfsData.rootTf.transform.position = DistanceLimits.ChrRenderCamPos;
            character.bodyTfsData.rootTf.transform.rotation = Quaternion.identity;
            character.hide();
            ChrTmplts.Add(name, character);
        }

        public static void removeChrTmplt(string name) {
            if (ChrTmplts.ContainsKey(name))
            {
                ChrTmplts[name].destroy();
                ChrTmplts.Remove(name);
            }
        }
        public static void setNames(String[] newNames, bool isSelf) {
            //元から無い場合は追加、ある場合は除外して後から消す。

            HasNames.Clear();
            AddNames.Clear();
            Dictionary<string, Character> dict = (isSelf ? ChrObjs.SelfChrDict : ChrObjs.TarChrDict);

            Utils.iter<string>().Invoke(FSharpFunc<string, Unit>.FromConverter(x => {
                if (dict.ContainsKey(x))
                    HasNames.Add(x);
                else
                    AddNames.Add(x);
                return null;
            })).Invoke(newNames);
        }

        public static Task loadFuncsTask(string[] names, bool isSelf) {

            Dictionary<string, Character> dict = (isSelf ? ChrObjs.SelfChrDict : ChrObjs.TarChrDict);

            setNames(names, isSelf);
            //消す
            Dictionary<string, Character>.KeyCollection dictKeys = dict.Keys;

            // The names to drop are copied into an array before the loop, because removing keys
            // while enumerating dict.Keys would break the enumeration.
            SeqModule.Iterate(FSharpFunc<string, Unit>.FromConverter(x => {
                dict[x].destroy();
                dict.Remove(x);
                return null;
            }), Utils.toArray<string>().Invoke(SeqModule.Filter(FSharpFunc<string, bool>.FromConverter(x => !SeqModule.Exists(FSharpFunc<string, bool>.FromConverter(y => x.Equals(y)), HasNames)), dictKeys)));
            //足す
            string[] hasNamesAry = Utils.toArray<string>().Invoke(ChrObjs.AddNames);
            // f is called with indices 0 to length−1 into the array of names to add, not into the
            // full name list.
            FSharpFunc<int, Unit> f = FSharpFunc<int, Unit>.FromConverter(i => {
                GameObject chrGo = ChrObjs.chrGo(hasNamesAry[i]);
                if (!isSelf)
                {
                    // For Tar characters, every material using the FlatKit outline shader has its
                    // _MainTex swapped for the enemy texture with the same name, if there is one.
                    // Renderer.materials returns per-renderer instances, so the bundle's shared
                    // materials stay unchanged.
                    Utils.iter<Renderer>().Invoke(FSharpFunc<Renderer, Unit>.FromConverter(ren => Utils.iter<Material>().Invoke(FSharpFunc<Material, Unit>.FromConverter(mtl => {
                        if (mtl.shader.name.Equals("FlatKit/Stylized Surface With Outline"))
                        {
                            Texture mTex = mtl.GetTexture("_MainTex");

                            if (mTex != null && ChrObjs.EnemyTexDict.ContainsKey(mTex.name))
                            {
                                mtl.SetTexture("_MainTex", ChrObjs.EnemyTexDict[mTex.name]);
                            }
                        }
                        return null;
                    })).Invoke(ren.materials))).Invoke(chrGo.GetComponentsInChildren<Renderer>());
                }
                // Both crud flags follow isSelf, whereas templates always pass true for both.
                Character character = Character.crud(chrGo, isSelf, isSelf);
                character.hide();
                dict.Add(hasNamesAry[i], character);
                return null;
            });
            return Utils.updFuncsTask(hasNamesAry.Length, f);
        }
    }

}
