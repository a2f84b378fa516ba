/*
 * Builds one solid for objects of class ZSD_ZJ_Y_ZXL from named numeric parameters. A rectangular
 * prism is lofted between two rectangles, and two cylinders are lofted between circles centred at
 * its two ends along X. The prism and both cylinders are built around the origin and get the same
 * rotation and move, so they stay aligned. The cylinders are then subtracted one after another,
 * and the final solid gets every parameter as XData plus a colour.
 */
using MainFormWithIterface;
using Calveren.Plugin;
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace DrawMethod_ZSD_ZJ_Y_ZXL
{
    public class DrawMethod_ZSD_ZJ_Y_ZXL : IDrawMethod
    {
        /// <summary>
        /// Returns the handled class names together with the drawing action. Every dynamicData key
        /// read below must be present, or the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public (string[] objClasses, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> drawMethod) DrawMethod()
        {
            return (new[] { "ZSD_ZJ_Y_ZXL" }, (staticData, dynamicData, tempIds) => 
            {
                var ZJD = dynamicData["ZJD"];
                var ZXLH1 = dynamicData["ZXLH1"];
                var ZXLH2 = dynamicData["ZXLH2"];
                var ZXLL = dynamicData["ZXLL"];
                var ZXLW1 = dynamicData["ZXLW1"];
                var ZXLW2 = dynamicData["ZXLW2"];
                // ZJ and ZX are half of ZJD and ZXLL: the cylinder radius and the half-width in Y.
                var ZJ = 0.5 * ZJD;
                var ZX = 0.5 * ZXLL;
                // The parameter "a" is in degrees and is turned into radians. Sin(dy) is a divisor
                // below, so "a" must not be a multiple of 180. For a = 30, Sin is 0.5 and LX1 = 2
                // × ZXLW1. CH adds "北偏角" straight to dy, so that value is taken as radians.
                var dy = dynamicData["a"] * Math.PI / 180;
                var CH = dynamicData["北偏角"] + dy - Math.PI / 2;
                var LX1=ZXLW1 / Math.Sin(dy);
                var LX2 = ZXLW2 / Math.Sin(dy);
                var X = dynamicData["x"];
                var Y = dynamicData["y"];
                var Z = dynamicData["z"];
                //生成上下两个面的四个点
                var pt13 = new Point(LX1 + LX2 + ZJ, -ZX, -ZXLH1);
                var pt14 = new Point(LX1 + LX2 + ZJ, ZX, -ZXLH1);
                var pt15 = new Point(LX1 - ZJ, ZX, -ZXLH1);
                var pt16 = new Point(LX1 - ZJ, -ZX, -ZXLH1);
                // The bottom rectangle repeats the top one, ZXLH2 lower. The top sits at depth
                // −ZXLH1. X runs from LX1 − ZJ to LX1 + LX2 + ZJ.
                var pt01 = new Point(LX1 + LX2 + ZJ, -ZX, -ZXLH1 - ZXLH2);
                var pt02 = new Point(LX1 + LX2 + ZJ, ZX, -ZXLH1 - ZXLH2);
                var pt03 = new Point(LX1 - ZJ, ZX, -ZXLH1 - ZXLH2);
                var pt04 = new Point(LX1 - ZJ, -ZX, -ZXLH1 - ZXLH2);
                Point[] topPts = new Point[] { pt13, pt14, pt15, pt16 };
                Point[] bottomPts = new Point[] { pt01, pt02, pt03, pt04 };
                 //生成两个放样面，一个放样体，四个圆面，两个圆放样体
                ulong plID1 = CCreateObject.CreatePline(ref topPts[0], topPts.Length, true);
                ulong plID2 = CCreateObject.CreatePline(ref bottomPts[0], bottomPts.Length, true);
                ulong[] tempPlIds = new ulong[] { plID1, plID2 };
                ulong LoftSolidID = CCreateObject.LoftSolid(ref tempPlIds[0], 2);
                // After lofting, the profile curves are deleted so that only the solid remains.
                foreach (ulong temp in tempPlIds)
                {
                    CCreateObject.ObjectDelete(temp);
                }
                //旋转对象
                CCreateObject.ObjectTransform_Z(LoftSolidID, CH);
                //移动对象
                CCreateObject.ObjectMove(LoftSolidID, new Point(0, 0, 0), new Point(X, Y, Z));
                //生成圆面及放样体
                var circlePLID1 = CCreateObject.CreateCircle(new Point(LX1 + LX2 + ZJ, 0, -ZXLH1), ZJ);
                // The circle centres lie on the prism's end faces at y = 0. Each cylinder
                // therefore overlaps the prism by half its cross-section.
                var circlePLID2 = CCreateObject.CreateCircle(new Point(LX1 + LX2 + ZJ, 0, -ZXLH1 - ZXLH2), ZJ);
                ulong[] circlePLIDs = new ulong[] { circlePLID1, circlePLID2 };
                ulong circleLoftSolidID = CCreateObject.LoftSolid(ref circlePLIDs[0], 2);
                foreach (ulong temp in circlePLIDs)
                {
                    CCreateObject.ObjectDelete(temp);
                }
                //旋转对象
                CCreateObject.ObjectTransform_Z(circleLoftSolidID, CH);
                //移动对象
                CCreateObject.ObjectMove(circleLoftSolidID, new Point(0, 0, 0), new Point(X, Y, Z));
                //生成左上圆面及放样体
                var circlePLID3 = CCreateObject.CreateCircle(new Point(LX1 - ZJ, 0, -ZXLH1), ZJ);
                var circlePLID4 = CCreateObject.CreateCircle(new Point(LX1 - ZJ, 0, -ZXLH1 - ZXLH2), ZJ);
                ulong[] circlePLIDs1 = new ulong[] { circlePLID3, circlePLID4 };
                ulong circleLoftSolidID1 = CCreateObject.LoftSolid(ref circlePLIDs1[0], 2);
                foreach (ulong temp in circlePLIDs1)
                {
                    CCreateObject.ObjectDelete(temp);
                }
                //旋转对象
                CCreateObject.ObjectTransform_Z(circleLoftSolidID1, CH);
                //移动对象
                CCreateObject.ObjectMove(circleLoftSolidID1, new Point(0, 0, 0), new Point(X, Y, Z));
                //做差集
                ulong[] tempIDs = new ulong[] { LoftSolidID, circleLoftSolidID };
                // The prism minus the first cylinder gives diffID. That result minus the second
                // cylinder gives diffID1, and only diffID1 gets the XData and colour.
                var diffID= CCreateObject.BoolDiff(ref tempIDs[0], 2);
                ulong[] tempIDs1 = new ulong[] { diffID, circleLoftSolidID1 };
                var diffID1= CCreateObject.BoolDiff(ref tempIDs1[0], 2);
                //加上XDATA
                foreach (var s1 in staticData)
                {
                    // Static entries are stored as they are. Dynamic values are converted with
                    // double.ToString.
                    Tools.AddXData(diffID1, s1.Key, s1.Value);
                }
                foreach (var d1 in dynamicData)
                {
                    Tools.AddXData(diffID1, d1.Key, d1.Value.ToString());
                }
                var colorConvert = new WebColorConverter();
                // WebColorConverter accepts names or hex strings, so "#FF0000" gives R=255, G=0,
                // B=0.
                var color = (System.Drawing.Color)colorConvert.ConvertFromString(staticData["color"]);
                Tools.SetObjectColor(diffID1, color.R, color.G, color.B);
            });
        }
    }
}
