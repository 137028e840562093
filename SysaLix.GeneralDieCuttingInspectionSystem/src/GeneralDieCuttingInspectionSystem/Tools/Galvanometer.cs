/*
 * Drives the galvanometer over a serial port. Init reopens the port, hooks a handler that logs
 * each received block as hex, and loads origins and calibration points into the shared
 * LinearCoordinateTransformer. Mark maps image points through that transformer before DirectMark
 * sends them. DirectMark sends a stop frame, one position frame per point and then a run frame,
 * and switches the laser on through DeviceManager. HideMark sends a stop frame and switches the
 * laser off.
 */
using SysaLix.GeneralDieCuttingInspectionSystem.Setting;
using SysaLix.Plugins.LightController;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;
using SysaLix.Log;

namespace SysaLix.GeneralDieCuttingInspectionSystem.Tools
{
    public class Galvanometer
    {
        private readonly COMCommication _comCommunication = new COMCommication();
        /// <summary>
        /// Run and stop frames never change, so both are built once, when the instance is created.
        /// </summary>
        private byte[] ShowBytes = BuildCommandString.getRunCommand();
        private byte[] HideBytes = BuildCommandString.getStopCommand();

        public bool Init(GalvanometerSetting setting)
        {
            // Closes any port left open by an earlier Init before opening the one named in the new
            // setting.
            Uninit();
            var isOpen = _comCommunication.OpenComPort(setting.ComSetting.COMPort, setting.ComSetting.BaudRate, setting.ComSetting.Parity, setting.ComSetting.DataBits, setting.ComSetting.StopBits);
            _comCommunication.ReceiveMethod4Byte += Com_DataReceived;

            // The transformer is a process-wide singleton, so these calibration values also affect
            // any other caller of TransformSrc2Dst.
            LinearCoordinateTransformer.Instance.SetOrigins(setting.Origins);
            LinearCoordinateTransformer.Instance.SetCalibrationPoints(setting.CalibrationPoints);
            return isOpen;
        }

        public void Uninit()
        {
            if (_comCommunication.isOpen())
            {
                _comCommunication.ReceiveMethod4Byte -= Com_DataReceived;
                _comCommunication.CloseComPort();
            }
        }

        private void Com_DataReceived(byte[] bytes)
        {
            string mystr = TransByteToStr(bytes);
            LoggerHelper.Debug(mystr);
        }

        private string TransByteToStr(byte[] byts)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < byts.Length; i++)
            {
                sb.Append(byts[i].ToString("X2") + " ");
            }
            return sb.ToString();
        }

        public void Mark(params PointF[] points)
        {
            var list = new List<PointF>();
            foreach (var pt in points)
            {
                var newPoint = LinearCoordinateTransformer.Instance.TransformSrc2Dst(pt);
                list.Add(newPoint);
            }

            DirectMark(list.ToArray());
        }

        public void DirectMark(params PointF[] points)
        {
            // Sends the stop frame and pauses for 100 ms before loading new positions.
            _comCommunication.Send(HideBytes);
            Thread.Sleep(100);

            // 10 ms, sent by getPosString as the digits "010".
            int delay = 10;
            // Positions are numbered from 1. getPosString accepts only indices 0 to 9, so from the
            // tenth point on, and for any voltage beyond ±5.01, an empty array is passed to Send.
            for (int i = 0; i < points.Length; i++)
            {
                var pt = points[i];
                var bytes = BuildCommandString.getPosString(i + 1, pt.X, pt.Y, delay);
                _comCommunication.Send(bytes);
            }

            _comCommunication.Send(ShowBytes);

            DeviceManager.Instance.SetGalvanometerLaserOn(true);
        }

        public void HideMark()
        {
            if (_comCommunication.isOpen())
            {
                _comCommunication.Send(HideBytes);
            }            
            // The laser is switched off even when the port is closed and no stop frame could be
            // sent.
            DeviceManager.Instance.SetGalvanometerLaserOn(false);
        }
    }
}
