/*
 * Drives the attack-grid UI: it renders one still image per attack of a character into shared
 * textures, then plays or shows those attacks in a row of RawImage slots. All state lives on
 * Bootstrap.UiResources and is reached through the static properties, so every caller shares one
 * animation task, one capture batch and one conditional task. rfshTexs builds a capture batch
 * whose steps pose each attack through freezeAni and copy the scene render texture into Texs. play
 * and display wait until that batch's flag drops before acting on the slots, and each entry point
 * first clears the flag of the task it replaces.
 */
namespace Pumpkin {
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using static Utils;

	public static class AtkGrid {
		/// <summary>
		/// Params[0] blends camera height between root and hips; Params[1] blends the time points
		/// used by playAni and freezeAni.
		/// </summary>
		public static float[] Params {
			get { return Bootstrap.UiResources.Offsets; }
		}

		/// <summary>
		/// Setting flag to false on the stored task is how each method here stops the previous one
		/// before storing a new one.
		/// </summary>
		public static Task AniTask {
			get { return Bootstrap.UiResources.AniTask; }
			set { Bootstrap.UiResources.AniTask = value; }
		}

		/// <summary>
		/// Capture batch started by rfshTexs; its flag being false is what PlayDoneCheck and
		/// DisplayDoneCheck wait for.
		/// </summary>
		public static TaskArr TexProcTasks {
			get { return Bootstrap.UiResources.TexProcTasks; }
			set { Bootstrap.UiResources.TexProcTasks = value; }
		}

		public static Task CondPlayTask {
			get { return Bootstrap.UiResources.CondPlayTask; }
			set { Bootstrap.UiResources.CondPlayTask = value; }
		}

		/// <summary>
		/// Slot i holds the still of the i-th attack name, and photo slot i shows Texs[i], so Texs
		/// needs at least as many entries as there are photos.
		/// </summary>
		public static List<Texture2D> Texs {
			get { return Bootstrap.UiResources.Texs; }
		}

		public static void playAni(Character chr, AniObj aniObj) {
			AniTask.flag = false;
			// The loop restarts at a point between the last event's second value and the clip's
			// duration; with 1.0, 2.0 and Params[1] = 0.5 it restarts once the layer time passes
			// 1.5.
			float endTime = Mathf.Lerp(
				AniUtils.lastCheck(aniObj.mainInfo.Events).Item2, aniObj.mainInfo.Duration, Params[1]);
			AniAction.playAniUi(chr, aniObj);
			// The task keeps checking the layer time and also keeps the render camera at the
			// blended body height while the character moves.
			AniTask = excute<Task>(task(new AniFinishCheckStep(chr, aniObj, endTime)));
		}

		/// <summary>
		/// Poses a character at one frame of an attack for capture: weapon transforms are reset to
		/// the stored poses, masks are faded and closed, and the clip is sampled at a fixed time.
		/// </summary>
		public static void freezeAni(Character chr, AniObj aniObj) {
			var extremes = AniUtils.fstCheck(aniObj.mainInfo.Events);
			var firstT = extremes.Item1;
			var firstV = extremes.Item2;
			// animation start pos is the anime model file original's.
			chr.bodyTfsData.rWpTf.localPosition = aniObj.rightPoseData.Item1;
			chr.bodyTfsData.rWpTf.localRotation = aniObj.rightPoseData.Item2;
			// leftPoseData is an option, so SetPoseStep runs only when it holds a value and a left
			// weapon transform exists.
			if (chr.bodyTfsData.lWpTf != null) {
				OptionModule.Iterate(new SetPoseStep(chr), aniObj.leftPoseData);
			}

			iter<int>().Invoke(chr.antrData.FadeZeroAction).Invoke(aniObj.maskArray);
			// With Params[1] = 0 the clip is sampled at the first value of fstCheck, with 1 at the
			// second.
			var frozenTime = Mathf.Lerp(firstT, firstV, Params[1]);
			chr.antrData.CloseAllMasksAction.Invoke(null);
			chr.antrData.EvaluateAction.Invoke(
				new Tuple<AnimationClip, int, float>(aniObj.mainAnimClip, aniObj.mainLayerIndex, frozenTime));

			// raise camera.
			UiManager.RenderTexCamTf.position =
				new Vector3(0, Mathf.Lerp(chr.bodyTfsData.rootTf.position.y, chr.bodyTfsData.hipsTf.position.y, Params[0]), 0);
		}

		/// <summary>
		/// Clears masks and stops the animation loop so the live animation no longer moves the
		/// character between capture steps; returns names.Length + 1 tasks.
		/// </summary>
		public static Task[] crudTexTasks(
			Character chr,
            Tuple<string, FSharpOption<string>>[] names) {

			chr.antrData.CloseAllMasksAction.Invoke(null);
			AniTask.flag = false;
			var funcs = new List<FSharpFunc<Unit, Unit>>();

			// With 3 names this gives 4 steps: pose 0; capture 0 and pose 1; capture 1 and pose 2;
			// capture 2. Each pose is read by the step after it.
			forDo(names.Length + 1, new CollectFrameFuncs(names, chr, funcs));
			return toArray<Task>().Invoke(SeqModule.Map(new FuncToTask(), funcs));
		}

		public static void rfshTexs(
			string chrName, Tuple<string, FSharpOption<string>>[] atkNames) {
			// When short, atkNames.Length textures are added, so 2 textures and 3 names leave 5.
			if (Texs.Count < atkNames.Length) {
				forDo(atkNames.Length, new AddTexSlot());
			}
			// Stopped first so the previous batch no longer writes into Texs while the new one
			// runs.
			TexProcTasks.stop();
			// Every template is hidden so only chr appears in the captured render texture.
			SeqModule.Iterate(new HideCharacter(), ChrObjs.ChrTmplts.Values);
            // All action animation on scene starts here.
			var chr = ChrObjs.ChrTmplts[chrName];
			chr.show();
			// Change tone here immediately.
			CSharpFunc.setAtkGridCamCol.Invoke(UiManager.c("dark"));

            // create atk grid textures func tasks, and clean-up tasks.
			Task[] texTasks = crudTexTasks(chr, atkNames);
			// The batch runs an empty step first and a CloseAllMasksAction step last, around the
			// captures.
			Task[] tasks = addHead<Task>(funcTask(new RunEmptyFunc()), texTasks);
			// Stored so play, display and stopAllTasks can check or stop it.
			TexProcTasks = excuteTaskArr<TaskArr>(new TaskArr(
				addFoot<Task>(funcTask(new ClearCharacterAction(chr)), tasks)));
		}

		/// <summary>
		/// All photos first show their stills in the off colour; once the capture batch has
		/// finished, photos[idx] switches to the live scene texture and its attack loops through
		/// playAni. idx must index both photos and atkNames.
		/// </summary>
		public static void play(string chrName,
			Tuple<string, FSharpOption<string>>[] atkNames, RawImage[] photos, int idx) {
			CondPlayTask.flag = false;

			iteri<RawImage>().Invoke(new InitPhotoSlot()).Invoke(photos);

			var chr = ChrObjs.ChrTmplts[chrName];
			// lingering gray scale tone color change, enable the animation preview color.
			CSharpFunc.setAtkGridCamCol.Invoke(UiManager.c("light"));
			CondPlayTask = excute<Task>(condTask(
				new PlayDoneCheck(),
				new PlayAtkSlot(photos, idx, atkNames, chr)));
		}

		/// <summary>
		/// Stops the animation loop, the capture batch and any pending play or display task; photos
		/// and textures are left as they are.
		/// </summary>
		public static void stopAllTasks() {
			AniTask.flag = false;
			TexProcTasks.stop();
			CondPlayTask.flag = false;
		}

		/// <summary>
		/// Shows all stills with no live slot; photos are enabled at once and again by
		/// EnableAllPhotos after the batch has finished.
		/// </summary>
		public static void display(RawImage[] photos) {
			CondPlayTask.flag = false;
			iteri<RawImage>().Invoke(new ShowPhotoSlot()).Invoke(photos);

			CondPlayTask = excute<Task>(condTask(
				new DisplayDoneCheck(),
				new EnableAllPhotos(photos)));
		}

		/// <summary>
		/// Body of the repeating task from playAni: when the layer time passes endTime the attack
		/// restarts, so the loop cuts before the clip ends.
		/// </summary>
		internal sealed class AniFinishCheckStep : FSharpFunc<Unit, Unit> {
			private readonly Character chr;
			private readonly AniObj aniObj;
			private readonly float endTime;

			internal AniFinishCheckStep(Character chr, AniObj aniObj, float endTime) {
				this.chr = chr;
				this.aniObj = aniObj;
				this.endTime = endTime;
			}

			public override Unit Invoke(Unit dummy) {
				if (chr.antrData.CurTimeFunc.Invoke(aniObj.mainLayerIndex) > endTime) {
					AniAction.playAniUi(chr, aniObj);
				}
				UiManager.RenderTexCamTf.position =
					new Vector3(0, Mathf.Lerp(chr.bodyTfsData.rootTf.position.y, chr.bodyTfsData.hipsTf.position.y, Params[0]), 0);
				return null;
			}
		}

		/// <summary>
		/// Applies one stored position and rotation pair to the left weapon transform.
		/// </summary>
		internal sealed class SetPoseStep : FSharpFunc<Tuple<Vector3, Quaternion>, Unit> {
			private readonly Character chr;

			internal SetPoseStep(Character chr) {
				this.chr = chr;
			}

			public override Unit Invoke(Tuple<Vector3, Quaternion> x) {
				chr.bodyTfsData.lWpTf.localPosition = x.Item1;
				chr.bodyTfsData.lWpTf.localRotation = x.Item2;
				return null;
			}
		}

		/// <summary>
		/// One capture step, with i running from 0 to names.Length.
		/// </summary>
		internal sealed class FreezeAtkFrame : FSharpFunc<Unit, Unit> {
			private readonly Tuple<string, FSharpOption<string>>[] names;
			private readonly Character chr;
			private readonly int i;

			internal FreezeAtkFrame(Tuple<string, FSharpOption<string>>[] names, Character chr, int i) {
				this.names = names;
				this.chr = chr;
				this.i = i;
			}

			public override Unit Invoke(Unit dummy) {
				if (i != 0) {
					// ReadPixels copies from the active render texture, so it is set to the scene
					// texture here and reset to null after Apply uploads the pixels.
					var tex = Texs[i - 1];
					RenderTexture.active = UiManager.SceneRenderTexture;
					tex.ReadPixels(new Rect(0, 0, tex.width, tex.height), 0, 0);
					tex.Apply();
					RenderTexture.active = null;
				}
				if (i == names.Length) return null;
				// An attack missing from attacksByName is not posed, so the next capture reads
				// whatever the scene still shows.
				if (chr.aniClipsData.attacksByName.ContainsKey(names[i])) {
					freezeAni(chr, chr.aniClipsData.attacksByName[names[i]]);
				}
				return null;
			}
		}

		/// <summary>
		/// Loop body for forDo in crudTexTasks, appending one FreezeAtkFrame for each index it
		/// receives.
		/// </summary>
		internal sealed class CollectFrameFuncs : FSharpFunc<int, Unit> {
			private readonly Tuple<string, FSharpOption<string>>[] names;
			private readonly Character chr;
			private readonly List<FSharpFunc<Unit, Unit>> funcs;

			internal CollectFrameFuncs(Tuple<string, FSharpOption<string>>[] names, Character chr, List<FSharpFunc<Unit, Unit>> funcs) {
				this.names = names;
				this.chr = chr;
				this.funcs = funcs;
			}

			public override Unit Invoke(int i) {
				funcs.Add(new FreezeAtkFrame(names, chr, i));
				return null;
			}
		}

		internal sealed class FuncToTask : FSharpFunc<FSharpFunc<Unit, Unit>, Task> {
			public override Task Invoke(FSharpFunc<Unit, Unit> f) {
				return funcTask(f);
			}
		}

		/// <summary>
		/// Each new slot is an RTexLen square RGBA32 texture without mipmaps; FreezeAtkFrame reads
		/// a rect of the texture's own size.
		/// </summary>
		internal sealed class AddTexSlot : FSharpFunc<int, Unit> {
			public override Unit Invoke(int _) {
				Texs.Add(new Texture2D(UiManager.RTexLen, UiManager.RTexLen, TextureFormat.RGBA32, false));
				return null;
			}
		}

		/// <summary>
		/// Used to hide every character template before one is shown for capture.
		/// </summary>
		internal sealed class HideCharacter : FSharpFunc<Character, Unit> {
			public override Unit Invoke(Character x) {
				x.hide();
				return null;
			}
		}

		/// <summary>
		/// First step of the batch, with no work of its own, so the capture steps begin one step
		/// later.
		/// </summary>
		internal sealed class RunEmptyFunc : FSharpFunc<Unit, Unit> {
			public override Unit Invoke(Unit x) {
				empf<Unit>(x);
				return null;
			}
		}

		/// <summary>
		/// Final step of the batch, closing all masks of chr after the captures.
		/// </summary>
		internal sealed class ClearCharacterAction : FSharpFunc<Unit, Unit> {
			private readonly Character chr;

			internal ClearCharacterAction(Character chr) {
				this.chr = chr;
			}

			public override Unit Invoke(Unit dummy) {
				return chr.antrData.CloseAllMasksAction.Invoke(null);
			}
		}

		/// <summary>
		/// Resets each slot to its still texture and the off colour; Texs[i] throws if there are
		/// fewer textures than photos.
		/// </summary>
		internal sealed class InitPhotoSlot : OptimizedClosures.FSharpFunc<int, RawImage, Unit> {
			public override Unit Invoke(int i, RawImage x) {
				x.color = UiManager.c("atkGridOff");
				x.texture = Texs[i];
				return null;
			}
		}

		/// <summary>
		/// True once the capture batch flag is false, whether it finished or was stopped.
		/// </summary>
		internal sealed class PlayDoneCheck : FSharpFunc<Unit, bool> {
			public override bool Invoke(Unit dummy) {
				return !TexProcTasks.flag;
			}
		}

		internal sealed class PlayAtkSlot : FSharpFunc<Unit, Unit> {
			private readonly RawImage[] photos;
			private readonly int idx;
			private readonly Tuple<string, FSharpOption<string>>[] atkNames;
			private readonly Character chr;

			internal PlayAtkSlot(RawImage[] photos, int idx, Tuple<string, FSharpOption<string>>[] atkNames, Character chr) {
				this.photos = photos;
				this.idx = idx;
				this.atkNames = atkNames;
				this.chr = chr;
			}

			public override Unit Invoke(Unit dummy) {
				// Only the selected slot is switched to the live render texture and the on colour.
				var currentPhoto = photos[idx];
				currentPhoto.color = UiManager.c("atkGridOn");
				currentPhoto.texture = UiManager.SceneRenderTexture;
				// As in the capture step, an attack with no clip is skipped.
				if (chr.aniClipsData.attacksByName.ContainsKey(atkNames[idx])) {
					playAni(chr, chr.aniClipsData.attacksByName[atkNames[idx]]);
				}
				return null;
			}
		}

		/// <summary>
		/// Like InitPhotoSlot, but also enables the image.
		/// </summary>
		internal sealed class ShowPhotoSlot : OptimizedClosures.FSharpFunc<int, RawImage, Unit> {
			public override Unit Invoke(int i, RawImage x) {
				x.texture = Texs[i];
				x.color = UiManager.c("atkGridOff");
				x.enabled = true;
				return null;
			}
		}

		internal sealed class DisplayDoneCheck : FSharpFunc<Unit, bool> {
			public override bool Invoke(Unit dummy) {
				return !TexProcTasks.flag;
			}
		}

		internal sealed class EnablePhoto : OptimizedClosures.FSharpFunc<int, RawImage, Unit> {
			public override Unit Invoke(int i, RawImage x) {
				x.enabled = true;
				return null;
			}
		}

		/// <summary>
		/// Deferred action for display, enabling every photo once the capture batch has finished.
		/// </summary>
		internal sealed class EnableAllPhotos : FSharpFunc<Unit, Unit> {
			private readonly RawImage[] photos;

			internal EnableAllPhotos(RawImage[] photos) {
				this.photos = photos;
			}

			public override Unit Invoke(Unit dummy) {
				return iteri<RawImage>().Invoke(new EnablePhoto()).Invoke(photos);
			}
		}
	}
}
