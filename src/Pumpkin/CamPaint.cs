/*
 * Fades the camera's paint and exposure values between a normal look and a gray or black screen,
 * and also offers instant versions. Each fade sets the flag of the current PaintTask to false,
 * builds a flag, a per-frame core and an end step, and stores the task returned by excute in
 * PaintTask. IsGrayOrBlack records which side the screen is on. toGray and toBlackCore only start
 * when it is false, toNormal only starts when it is true, and the immediate methods set it
 * directly.
 */
using Pumpkin;
using Microsoft.FSharp;
using UnityEngine;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using static Pumpkin.Utils;
using System;

namespace Pumpkin
{
    public static class CamPaint
    {
        /// <summary>
        /// Index 0 is the fade rate used by toGrayCore, toBlack and toNormal.
        /// </summary>
        public static float[] Params { get; } = { 7f, 0.05f, 0.03f };
        public static Task PaintTask { get; set; } = new Task(FSharpFunc<Unit, bool>.FromConverter(a => falsef(a)), FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }), FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }), FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }));
        public static bool IsGrayOrBlack { get; set; } = false;
        /// <summary>
        /// This is the exposure that toNormal and normalImm restore. toNormal reads it on every
        /// frame, so changing it during a fade moves the target.
        /// </summary>
        public static float NormalExposure { get; set; } = 0;
        /// <summary>
        /// There is no IsGrayOrBlack guard here, so this restarts the gray fade even when the
        /// screen is already gray or black.
        /// </summary>
        public static void toGrayCore()
        {
            IsGrayOrBlack = true;
            forRecord("取消paint效果");
            PaintTask.flag = false;
            // The fade keeps running while paint is more than 0.05 from 1.5 or exposure is more
            // than 0.05 from 1.
            var flag = FSharpFunc<Unit, bool>.FromConverter(a => Math.Abs(CSharpFunc.getCamPaint.Invoke(null) - 1.5f) > 0.05f ||
                                                        Math.Abs(CSharpFunc.getExposure.Invoke(null) - 1f) > 0.05f);
            var core = FSharpFunc<Unit, Unit>.FromConverter(a =>
            {
                // Each frame closes the fraction unscaledDeltaTime times 7 of the remaining gap.
                // At 60 fps that is about 0.117, so the gap shrinks by roughly 12% per frame.
                // Because it uses unscaled time, the fade still runs when the time scale changes.
                CSharpFunc.setCamPaint.Invoke(Mathf.Lerp(CSharpFunc.getCamPaint.Invoke(null), 1.5f, Time.unscaledDeltaTime * Params[0]));
                return CSharpFunc.setExposure.Invoke(Mathf.Lerp(CSharpFunc.getExposure.Invoke(null), 1f, Time.unscaledDeltaTime * Params[0]));
            });
            // Only exposure is snapped to 1 at the end, so paint can be left up to 0.05 away from
            // 1.5.
            var on_End = FSharpFunc<Unit, Unit>.FromConverter(a => CSharpFunc.setExposure.Invoke(1f));
            PaintTask = excute(new Task(flag, core, FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }), on_End)); 
        }
        public static void toGray()
        {
            if(!IsGrayOrBlack)
                toGrayCore();
        }
        public static void toBlackCore(float spd)
        {
            // Once the screen is gray or black, this does nothing until toNormal or normalImm
            // clears the state, so it cannot turn a gray screen black.
            if(!IsGrayOrBlack)
            {
                IsGrayOrBlack = true;
                forRecord("取消paint效果");
                PaintTask.flag = false;
                var flag = FSharpFunc<Unit, bool>.FromConverter(a => Math.Abs(CSharpFunc.getCamPaint.Invoke(null) - 1.5f) > 0.05f || 
                                                    Math.Abs(CSharpFunc.getExposure.Invoke(null) - 0f) > 0.05f);
                var core = FSharpFunc<Unit, Unit>.FromConverter(a =>
                {
                    CSharpFunc.setCamPaint.Invoke(Mathf.Lerp(CSharpFunc.getCamPaint.Invoke(null), 1.5f, Time.unscaledDeltaTime * spd));
                    return CSharpFunc.setExposure.Invoke(Mathf.Lerp(CSharpFunc.getExposure.Invoke(null), 0, Time.unscaledDeltaTime * spd));
                });
                // Snaps exposure to exactly 0 to remove the remaining gap.
                var on_End = FSharpFunc<Unit, Unit>.FromConverter(a => CSharpFunc.setExposure.Invoke(0f));
                PaintTask = excute(new Task(flag, core, FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }), on_End));                
            }
        }
        public static void toBlack()
        {
            toBlackCore(Params[0]);
        }
        /// <summary>
        /// Stops any fade and sets the normal paint and exposure at once.
        /// </summary>
        public static void normalImm()
        {
            IsGrayOrBlack = false;
            PaintTask.flag = false;
            CSharpFunc.setCamPaint.Invoke(DistanceLimits.PaintValue);
            CSharpFunc.setExposure.Invoke(NormalExposure);
        }
        /// <summary>
        /// Stops any fade and sets the black screen at once.
        /// </summary>
        public static void blackImm()
        {
            IsGrayOrBlack = true;
            PaintTask.flag = false;
            CSharpFunc.setCamPaint.Invoke(1.5f);
            CSharpFunc.setExposure.Invoke(0f);
        }
        public static void toNormal()
        {
            if(IsGrayOrBlack)
            {
                IsGrayOrBlack = false;
                forRecord("取消paint效果");
                PaintTask.flag = false;
                // The paint target is read once here, so later changes to
                // DistanceLimits.PaintValue do not affect this fade, unlike NormalExposure.
                var tem = DistanceLimits.PaintValue;
                var flag = FSharpFunc<Unit, bool>.FromConverter(a => Math.Abs(CSharpFunc.getCamPaint.Invoke(null) - tem) > 0.05f || 
                                                    Math.Abs(CSharpFunc.getExposure.Invoke(null) - NormalExposure) > 0.05f);
                var core = FSharpFunc<Unit, Unit>.FromConverter(a =>
                {
                    CSharpFunc.setCamPaint.Invoke(Mathf.Lerp(CSharpFunc.getCamPaint.Invoke(null), tem, Time.unscaledDeltaTime * Params[0]));
                    return CSharpFunc.setExposure.Invoke(Mathf.Lerp(CSharpFunc.getExposure.Invoke(null), NormalExposure, Time.unscaledDeltaTime * Params[0]));
                });
                // Snaps both values onto their targets to remove the last gap of up to 0.05.
                var on_End = FSharpFunc<Unit, Unit>.FromConverter(a =>
                {
                    CSharpFunc.setCamPaint.Invoke(tem);
                    return CSharpFunc.setExposure.Invoke(NormalExposure);
                });
                PaintTask = excute(new Task(flag, core, FSharpFunc<Unit, Unit>.FromConverter(a => { empf(a); return null; }), on_End));
            }
        }
    }
}
