/*
 * Lists the kinds of canvas drawing tool, from grasp line, point and circle to rectangles,
 * polygons, sectors, rings, strings and connected areas.
 */
namespace SysaLix.EVSCore.AlgorithmTools
{
    public enum CanvasToolType
    {
        None, //工具不支持交互，或交互不是通过对话框完成
        GraspLine,
        GraspPoint,
        GraspCircle,

        Line,
        Rect,
        RectMask,
        RotateRect,
        DirectedRect,
        Circle,
        Ellipse,
        Cross,
        Poly,
        Sector,
        Ring,
        String,
        ConnectedArea,
    }
}
