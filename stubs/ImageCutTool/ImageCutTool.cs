// Stand-in for ImageCutTool, the AI image-cutting library (a trained detection model and its
// runtime) that 005's DeviceManager calls when ProjectSetting.ImageCuttingByAI is on. Detecting
// workpieces with a trained model is work no served package does without the model, so this is a
// plain stand-in: InitModel loads nothing and DetectImage finds no workpiece. Projects cut by the
// white-back analysis (the default) do not come here.
using System.Collections.Generic;
using System.Drawing;

namespace ML.Model.Utils
{
    public class ImageCutTool
    {
        public static ImageCutTool Instance { get; } = new ImageCutTool();

        /// <summary>
        /// The model's file name in the project folder.
        /// </summary>
        public static string ModelFilename { get; } = "ImageCut.onnx";

        /// <summary>
        /// Loads the model file: nothing to load without the model runtime.
        /// </summary>
        public void InitModel(string path)
        {
        }

        /// <summary>
        /// The workpieces' bounding boxes in the image: none, as there is no model to run.
        /// </summary>
        public List<RectangleF> DetectImage(Bitmap image)
        {
            return new List<RectangleF>();
        }
    }
}
