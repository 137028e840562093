/*
 * Hosts a test button and a calibration routine built on the Rectify library. adjust reads QR-dot
 * calibration strings from four images. It then repeatedly projects each image's corners into a
 * shared global space and asks Environment.Instance.getRepositionInfo for corrections, feeding the
 * accumulated offset and a shrinking resolution back in until no correction remains. The converged
 * values configure the four Rectify instances through InitRectifyAndCalibration before each image
 * is rectified in index order. The button handler runs one area analysis on two fixed bitmaps.
 */
using System;
using System.Drawing;
using Rectify;
using System.Windows.Forms;

namespace AnalyseArea
{
    internal partial class TestForm : Form
    {
        public TestForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rotates the point about the origin by fAngle degrees using the standard counterclockwise
        /// matrix, so (1, 0) at 90 degrees becomes about (0, 1); angles within 1e-6 of zero leave
        /// the point untouched.
        /// </summary>
        private void rotate(ref double fX, ref double fY, double fAngle)
        {
            if (Math.Abs(fAngle) > 1e-6)
            {
                double fTheta = fAngle / 180.0 * Math.PI;
                // The originals are copied first because the new fY must be computed from the old
                // fX.
                double ix = fX, iy = fY;
                double s = Math.Sin(fTheta), c = Math.Cos(fTheta);
                fX = c * ix - s * iy;
                fY = s * ix + c * iy;
            }
        }

        private void adjust()
        {
 
            Bitmap[] bitmaps = new Bitmap[]
            {
                    new Bitmap(@"D:\临时\模切\标定图片\0.png"),
                    new Bitmap(@"D:\临时\模切\标定图片\1.png"),
                    new Bitmap(@"D:\临时\模切\标定图片\2.png"),
                    new Bitmap(@"D:\临时\模切\标定图片\3.png"),
            };

            String[] calibrationStrings = new string[4];
            // Each call fills the calibration string slot that matches its bitmap index; slot 0
            // later supplies the base resolution.
            Rectify.Rectify.getCalibrationStringOfQRDot(bitmaps[3], out calibrationStrings[3], 0);
            Rectify.Rectify.getCalibrationStringOfQRDot(bitmaps[0], out calibrationStrings[0], 0);
            Rectify.Rectify.getCalibrationStringOfQRDot(bitmaps[1], out calibrationStrings[1], 0);
            Rectify.Rectify.getCalibrationStringOfQRDot(bitmaps[2], out calibrationStrings[2], 0);

            int count = 0;
            float IOffsetX = 0f;
            float IOffsetY = 0f;

            double resolution;
            Bitmap[] rectifyBitmaps;
            bool finished;
            do
            {
                resolution = Rectify.Rectify.getResolution(calibrationStrings[0]);
                // Scales the base resolution by the pixels accumulated in count, so count 30 gives
                // 2970/3000 = 0.99 of it.
                resolution *= (3000 - count) * 1.0 / 3000;
                PointF[][] iDotVerticesInGlobalSpace = new PointF[4][];
                double[][] iDotVerticesInGlobalSpaceDoubleValue = new double[4][];
                for (int index = 0; index < bitmaps.Length; index++)
                {
                    iDotVerticesInGlobalSpace[index] = new PointF[4];
                    // Corners are stored as interleaved x,y pairs in the order top-left,
                    // top-right, bottom-right, bottom-left, and each pair is converted in place
                    // below.
                    iDotVerticesInGlobalSpaceDoubleValue[index] = new double[]
                    {
                        0,0,
                        bitmaps[index].Width - 1 ,0,
                        bitmaps[index].Width - 1,bitmaps[index].Height - 1,
                        0,bitmaps[index].Height - 1,
                    };

                    for (int i = 0; i < 4; i++)
                    {
                        Rectify.DotRectifyArithm.Pix2GlobalPixSpace(calibrationStrings[index], resolution,
                            ref iDotVerticesInGlobalSpaceDoubleValue[index][i * 2],
                            ref iDotVerticesInGlobalSpaceDoubleValue[index][i * 2 + 1]);

                        // The accumulated offset is divided by the current resolution before it is
                        // added to the converted corner.
                        iDotVerticesInGlobalSpaceDoubleValue[index][i * 2] += IOffsetX / resolution;
                        iDotVerticesInGlobalSpaceDoubleValue[index][i * 2 + 1] += IOffsetY / resolution;

                        iDotVerticesInGlobalSpace[index][i].X = (float)iDotVerticesInGlobalSpaceDoubleValue[index][i * 2];
                        iDotVerticesInGlobalSpace[index][i].Y = (float)iDotVerticesInGlobalSpaceDoubleValue[index][i * 2 + 1];
                    }
                }

                int deltaPixX;
                float dstOffsetX, dstOffsetY;
                Environment.Instance.getRepositionInfo(iDotVerticesInGlobalSpace[0],
                    iDotVerticesInGlobalSpace[1], iDotVerticesInGlobalSpace[2], iDotVerticesInGlobalSpace[3],
                    4096, 3000, (float)resolution, out deltaPixX, out dstOffsetX, out dstOffsetY);
                count += deltaPixX;


                IOffsetX += dstOffsetX;
                IOffsetY += dstOffsetY;

                // Exact equality is used, so the loop repeats until a single reposition pass
                // returns no pixel change and no offset at all.
                finished = deltaPixX == 0 && dstOffsetX == 0f && dstOffsetY == 0f;
            } while (!finished);

            rectifyBitmaps = new Bitmap[4];
            {
                // Uses the negated total offset and the resolution from the final pass.
                InitRectifyAndCalibration(calibrationStrings,
                    new PointF(-IOffsetX, -IOffsetY), resolution);

                for (int index = 0; index < 4; index++)
                {
                    // Stops at the first instance whose rectification fails, so later images are
                    // not processed.
                    if (!Rectify.Rectify.getInstance(index).RectifyWithQRDotBoardFast(bitmaps[index], out rectifyBitmaps[index]))
                        return;
                }
            }
        }

        public bool InitRectifyAndCalibration(string[] calibrationStrings, PointF point, double pixelLength)
        {
            // All instances share the same offset and pixel length; only instance 3 gets a
            // 2448x2048 source size, and every target is 4096x3000. The method always returns
            // true.
            Rectify.Rectify.getInstance(0).buildEnvForRectifyWithQRDotBoardFast(calibrationStrings[0],
                new Size(4096, 3000), new Size(4096, 3000), point,  false, pixelLength);
            Rectify.Rectify.getInstance(1).buildEnvForRectifyWithQRDotBoardFast(calibrationStrings[1],
                new Size(4096, 3000), new Size(4096, 3000), point,  false, pixelLength);
            Rectify.Rectify.getInstance(2).buildEnvForRectifyWithQRDotBoardFast(calibrationStrings[2],
                new Size(4096, 3000), new Size(4096, 3000), point,  false, pixelLength);
            Rectify.Rectify.getInstance(3).buildEnvForRectifyWithQRDotBoardFast(calibrationStrings[3],
                new Size(2448, 2048), new Size(4096, 3000), point,  false, pixelLength);
            return true;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            Bitmap bitmap = new Bitmap(@"G:\项目数据\模切\1.bmp");
            Bitmap map2 = new Bitmap(@"G:\项目数据\模切\2.bmp");

            Bitmap testMap = (Bitmap)bitmap.Clone();


            int foundMax;
            int foundMin;

            int minArea = 398832;
            int minAreaAtBorder = 402820;

            Environment.AreaInfo[] areaInfos;
            // Passes the fixed thresholds minArea and minAreaAtBorder, and returns the found
            // counts and area details through the out parameters.
            Environment.Instance.analyseAreaWithWhiteBack(bitmap,60, minArea, out foundMax, out foundMin,
                0.5236089f, minAreaAtBorder, 100,
            100,999, 0,1,true, out areaInfos, map2, null);
        }
    }
}
