/*
 * Shows and sizes the shared "redBg" panel. runCore opens the panel, anchors its main image and
 * child rects either at the centre or along the top, sets the vertical position, and then sets the
 * height at once or grows it over frames. The cached rects, the lerp flag and the running lerp
 * task live in Bootstrap.UiResources, and this module reaches them only through its properties.
 * Calling lerp() arms the growth for the next run only, because runCore clears the flag when it
 * finishes. The selector setters move named children only while the panel is on.
 */
using System;
using Microsoft.FSharp.Core;
using UnityEngine;

namespace Pumpkin
{
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
	public static class RedBg
	{
		[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
		public static float[] Params
		{
			get
			{
				// LerpStep reads Params[0] as the progress gained per second of unscaled time.
				return Bootstrap.UiResources.DefaultSizes;
			}
		}

		[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
		internal static bool IsLerp
		{
			get
			{
				return Bootstrap.UiResources.IsLerp;
			}
			set
			{
				Bootstrap.UiResources.IsLerp = value;
			}
		}

		[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
		internal static Task LerpTask
		{
			get
			{
				return Bootstrap.UiResources.LerpTask;
			}
			set
			{
				Bootstrap.UiResources.LerpTask = value;
			}
		}

		[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
		internal static RectTransform[] Rects
		{
			get
			{
				return Bootstrap.UiResources.Rects;
			}
			set
			{
				Bootstrap.UiResources.Rects = value;
			}
		}

		internal static void runCore(float posY, float height, bool isShowLine)
		{
			// Clears the flag on the lerp task stored by an earlier run before this run sets the
			// height again.
			RedBg.LerpTask.flag = false;
			PannelObj pannelObj = UiManager.OpenPannelObj("redBg");
			// The rect list is built once and reused while it is non-empty. It holds the main
			// image's rect first, then the rect of each child of that image, except the children
			// named _upLine and _downLine.
			bool flag = RedBg.Rects.Length == 0;
			if (flag)
			{
				Transform[] children = Utils.children(pannelObj.TextImage.go.transform);
				RectTransform[] childRects = Utils.op_BarGreaterGreater<Transform, RectTransform>(Utils.filter<Transform>().Invoke(new RedBg.LineTransformFilter()).Invoke(children), new RedBg.TransformToRect());
				RedBg.Rects = Utils.addHead<RectTransform>(pannelObj.TextImage.go.GetComponent<RectTransform>(), childRects);
			}
			GameObject upLine = pannelObj.TextByName["upLine"].activeGo;
			RectTransform transform = pannelObj.TextImage.go.GetComponent<RectTransform>();
			if (isShowLine)
			{
				GameObject downLine = pannelObj.TextByName["downLine"].activeGo;
				// A centre pivot with centre anchors makes the height grow equally above and below
				// posY. The top pivot with top anchors in the other branch makes it grow downward
				// from posY.
				transform.pivot = new Vector2(0.5f, 0.5f);
				Utils.iter<RectTransform>().Invoke(new RedBg.CenterAnchorsSetter()).Invoke(RedBg.Rects);
			}
			else
			{
				transform.pivot = new Vector2(0.5f, 1f);
				Utils.iter<RectTransform>().Invoke(new RedBg.TopAnchorsSetter()).Invoke(RedBg.Rects);
			}
			// Only y is replaced, so the panel keeps its horizontal position.
			transform.anchoredPosition = new Vector2(transform.anchoredPosition.x, posY);
			if (RedBg.IsLerp)
			{
				// Growth always starts from a height of 0, not from the panel's current height.
				float startHeight = 0f;
				FSharpRef<float> progress = new FSharpRef<float>(0f);
				FSharpFunc<Unit, bool> condition = new RedBg.LerpCondition(progress);
				FSharpFunc<Unit, Unit> step = new RedBg.LerpStep(height, transform, startHeight, progress);
				// One step runs at once, so the rect is set to height 0 on this frame and progress
				// moves ahead by one frame before the task takes over.
				step.Invoke(null);
				// The task pairs the condition (progress below 1) with the step and ends with
				// SetFinalHeight. If Params[0] were 4 at 60 fps, each step would add about 0.067,
				// and the condition would fail after about 15 steps. The last lerped height can
				// stop short of the target, so the final set snaps it to exactly height.
				RedBg.LerpTask = Utils.excute<Task>(new Task(condition, step, new RedBg.LerpCompletion(), new RedBg.SetFinalHeight(height, transform)));
			}
			else
			{
				transform.sizeDelta = new Vector2(transform.sizeDelta.x, height);
			}
			// Reset here so lerp() affects a single run.
			RedBg.IsLerp = false;
		}

		/// <summary>
		/// The next run grows the panel instead of setting its height at once.
		/// </summary>
		public static void lerp()
		{
			RedBg.IsLerp = true;
		}

		/// <summary>
		/// Top edge at posY, no lines.
		/// </summary>
		public static void run(float posY, float height)
		{
			RedBg.runCore(posY, height, false);
		}

		/// <summary>
		/// Centred on the screen, with the two lines.
		/// </summary>
		public static void midCore(float height)
		{
			RedBg.runCore(0f, height, true);
		}

		/// <summary>
		/// The upper and the lower half of the 900-high canvas.
		/// </summary>
		public static void up()
		{
			RedBg.run(450f, 450f);
		}

		public static void down()
		{
			RedBg.run(0f, 450f);
		}

		/// <summary>
		/// The heights the settings and the help backgrounds use.
		/// </summary>
		public static void mid()
		{
			RedBg.midCore(492.58f);
		}

		public static void midSmall()
		{
			RedBg.midCore(367.3f);
		}

		public static void setBlueSel(Vector3 pos)
		{
			// When the panel is not on, the call does nothing, so a setter never opens the panel
			// itself.
			bool flag = !UiManager.isOn("redBg");
			if (!flag)
			{
				UiManager.OpenPannelObj("redBg").TextByName["blueSel"].activeGo.transform.position = pos;
			}
		}

		public static void setBlackSel(Vector3 pos)
		{
			bool flag = !UiManager.isOn("redBg");
			if (!flag)
			{
				UiManager.OpenPannelObj("redBg").TextByName["blackSel"].activeGo.transform.position = pos;
			}
		}

		public static void setBlueSel2(Vector3 pos)
		{
			bool flag = !UiManager.isOn("redBg");
			if (!flag)
			{
				UiManager.OpenPannelObj("redBg").TextByName["blueSel2"].activeGo.transform.position = pos;
			}
		}

		public static void openScenneBg(string str)
		{
			bool flag = !UiManager.isOn("redBg");
			if (!flag)
			{
				GameObject go = UiManager.OpenPannelObj("redBg").TextByName[str].activeGo;
			}
		}

		[Serializable]
		internal sealed class LineTransformFilter : FSharpFunc<Transform, bool>
		{
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal LineTransformFilter()
			{
			}

			public override bool Invoke(Transform x)
			{
				// Names must match exactly, underscore included; any other child passes the
				// filter.
				bool flag = !string.Equals(x.name, "_upLine");
				return flag && !string.Equals(x.name, "_downLine");
			}
		}

		[Serializable]
		internal sealed class TransformToRect : FSharpFunc<Transform, RectTransform>
		{
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal TransformToRect()
			{
			}

			public override RectTransform Invoke(Transform x)
			{
				// Unity returns null when the transform has no RectTransform.
				return x.GetComponent<RectTransform>();
			}
		}

		[Serializable]
		internal sealed class CenterAnchorsSetter : FSharpFunc<RectTransform, Unit>
		{
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal CenterAnchorsSetter()
			{
			}

			public override Unit Invoke(RectTransform x)
			{
				x.anchorMax = new Vector2(0.5f, 0.5f);
				x.anchorMin = new Vector2(0.5f, 0.5f);
				return null;
			}
		}

		[Serializable]
		internal sealed class TopAnchorsSetter : FSharpFunc<RectTransform, Unit>
		{
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal TopAnchorsSetter()
			{
			}

			public override Unit Invoke(RectTransform x)
			{
				x.anchorMax = new Vector2(0.5f, 1f);
				x.anchorMin = new Vector2(0.5f, 1f);
				return null;
			}
		}

		[Serializable]
		internal sealed class LerpCondition : FSharpFunc<Unit, bool>
		{
			public FSharpRef<float> progress;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal LerpCondition(FSharpRef<float> progress)
			{
				this.progress = progress;
			}

			public override bool Invoke(Unit unitVar0)
			{
				// Steps continue while progress is below 1.
				return progress.contents < 1f;
			}
		}

		[Serializable]
		internal sealed class LerpStep : FSharpFunc<Unit, Unit>
		{
			public float height;

			public RectTransform rect;

			public float startHeight;

			public FSharpRef<float> progress;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal LerpStep(float height, RectTransform rect, float startHeight, FSharpRef<float> progress)
			{
				this.height = height;
				this.rect = rect;
				this.startHeight = startHeight;
				this.progress = progress;
			}

			public override Unit Invoke(Unit unitVar0)
			{
				// The height uses progress before it advances, so each frame shows the previous
				// frame's fraction. Unscaled time keeps the growth running when Time.timeScale is
				// 0.
				rect.sizeDelta = new Vector2(rect.sizeDelta.x, Mathf.Lerp(startHeight, height, progress.contents));
				progress.contents += Time.unscaledDeltaTime * RedBg.Params[0];
				return null;
			}
		}

		[Serializable]
		internal sealed class LerpCompletion : FSharpFunc<Unit, Unit>
		{
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal LerpCompletion()
			{
			}

			public override Unit Invoke(Unit a)
			{
				Utils.empf<Unit>(a);
				return null;
			}
		}

		[Serializable]
		internal sealed class SetFinalHeight : FSharpFunc<Unit, Unit>
		{
			public float height;

			public RectTransform rect;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal SetFinalHeight(float height, RectTransform rect)
			{
				this.height = height;
				this.rect = rect;
			}

			public override Unit Invoke(Unit unitVar0)
			{
				// Sets the exact target height after the last step, whatever fraction that step
				// reached.
				rect.sizeDelta = new Vector2(rect.sizeDelta.x, height);
				return null;
			}
		}
	}
}
