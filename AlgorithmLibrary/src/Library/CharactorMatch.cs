/*
 * Wraps a native template-matching library for 8-bit indexed grayscale pictures. A template is
 * loaded under an integer ID, its characteristic points can be read back and flagged, and source
 * pictures are then searched for one or many matches. Each public method checks pixel formats and
 * mask sizes, locks the pictures so their pixel pointers can go to the native call, and unpacks
 * the flat int or float buffer the native side fills into PointLF, FLOAT and BOOL values. Results
 * come back as a ReturnMessage carrying a negative code on failure, with exceptions from the try
 * blocks turned into code -1. The ID that loadTemplate stores is the one the other template calls
 * take, and unloadTemplate releases it.
 */
using System;
using System.Runtime.InteropServices;
using SysaLix.AlgorithmLib.DataType;

namespace SysaLix.AlgorithmLib.Library
{
	public class CharactorMatch
	{
		/// <summary>
		/// P/Invoke declarations for the native library, all using the Cdecl convention. Managed
		/// arrays are passed as pointers the native code writes into, so each buffer argument is
		/// paired with its capacity.
		/// </summary>
		public class DllInterface
		{
			[DllImport("CharactorMatch.dll", CallingConvention = CallingConvention.Cdecl)]
			public static extern int loadTemplate(int nTmplID, IntPtr puchGray, int nWidth, int nStride, int nHeight,
				int nContrast, IntPtr puchMask);

			[DllImport("CharactorMatch.dll", CallingConvention = CallingConvention.Cdecl)]
			public static extern void unloadTemplate(int nTmplID);

			[DllImport("CharactorMatch.dll", CallingConvention = CallingConvention.Cdecl)]
			public static extern int getTemplateCharactor(int nTmplID, int[] pnPoint3isBuff, int nBuffLen);

			[DllImport("CharactorMatch.dll", CallingConvention = CallingConvention.Cdecl)]
			public static extern void setInvalidCharactor(int nTmplID, int[] pnCharactorValid, int nCharactorNum);

			[DllImport("CharactorMatch.dll", CallingConvention = CallingConvention.Cdecl)]
			public static extern void correct(IntPtr puchGray, int nWidth, int nStride, int nHeight,
				IntPtr puchGrayTmpl, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl,
				float[] pfMatchInfo4f, IntPtr puchTmplMask);

			[DllImport("CharactorMatch.dll", CallingConvention = CallingConvention.Cdecl)]
			public static extern void match(int nTmplID, IntPtr puchGray, int nWidth, int nStride, int nHeight,
				int nContrast, IntPtr puchMask, float fSatisfiedMatchRatio, float[] pfMatchInfo4f);

			[DllImport("CharactorMatch.dll", CallingConvention = CallingConvention.Cdecl)]
			public static extern int matchMul(int nTmplID, IntPtr puchGray, int nWidth, int nStride,
				int nHeight, int nContrast,
				IntPtr puchMask, float fSatisfiedMatchRatio, float fMinMatchRatio,
				float[] pfMatchInfo4fBuff, int nBuffLen);

			[DllImport("CharactorMatch.dll", CallingConvention = CallingConvention.Cdecl)]
			public static extern int matchMultiTemplate(int[] pnTmplID, int nTmplNum, IntPtr puchGray, int nWidth,
				int nStride, int nHeight, int nContrast,
				IntPtr puchMask, float fSatisfiedMatchRatio, float fMinMatchRatio,
				float[] pfMatchInfo5fsBuff, int nBuffLen);
		}

		/// <summary>
		/// Codes used here and in the other image methods: -2 means a missing or empty source, -3 a
		/// picture that is not Format8bppIndexed, and -1 a mask size mismatch or a caught
		/// exception. A null mask is allowed and reaches the native side as IntPtr.Zero.
		/// </summary>
		public ReturnMessage loadTemplate(ref INT TemplateID, Picture Gray8, Picture Mask8, INT Contrast,
			BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
		{
			if (Gray8 == null || Gray8.IsNull())
				return new ReturnMessage("No 8 bit src bmp inputed.", -2);
			if (Gray8.getPixelFormat() != global::System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
				return new ReturnMessage("Input src bmp is not 8 bit.", -3);
			if (Mask8 != null)
			{
				if (Mask8.getPixelFormat() != global::System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
					return new ReturnMessage("Input mask is not 8 bit.", -3);
				if (Gray8.width != Mask8.width || Gray8.height != Mask8.height)
					return new ReturnMessage("Size of src and mask must be same.", -1);
			}

			try
			{
				Gray8.lockBits();
				var p = IntPtr.Zero;
				if (Mask8 != null)
				{
					Mask8.lockBits();
					p = Mask8.data;
				}

				// The incoming TemplateID.v is handed to the native call as nTmplID and then
				// overwritten by its return value, so the caller must read TemplateID afterwards
				// rather than assume it is unchanged.
				TemplateID.v = DllInterface.loadTemplate(TemplateID.v, Gray8.data, Gray8.width, Gray8.stride,
					Gray8.height, Contrast.v, p);
				// Pictures are unlocked only when their AutoUnlock flag is set; otherwise they
				// stay locked for the caller. If the native call throws, these lines are skipped
				// and the pictures remain locked either way.
				if (AutoUnlockGray8.v) Gray8.unlockBits();
				if (AutoUnlockMask8.v && Mask8 != null) Mask8.unlockBits();
			}
			catch (Exception E)
			{
				return new ReturnMessage(E.Message, -1);
			}

			return new ReturnMessage();
		}

		public ReturnMessage unloadTemplate(INT TemplateID)
		{
			// The ID is forwarded as is, and success is reported without any check of its value.
			DllInterface.unloadTemplate(TemplateID.v);
			return new ReturnMessage();
		}

		/// <summary>
		/// Reads the template's points into a buffer holding at most 1000 triples, and the native
		/// return value is the number of triples filled.
		/// </summary>
		public ReturnMessage getTemplateCharactor(INT TemplateID, out PointLF[] Points, out BOOL[] IsValid)
		{
			const int nMaxPoint = 1000;
			var LSic = new int[nMaxPoint * 3];
			var nLSicNum = DllInterface.getTemplateCharactor(TemplateID.v, LSic, LSic.Length);

			Points = new PointLF[nLSicNum];
			IsValid = new BOOL[nLSicNum];
			// Each triple is x, y, validity flag. With a count of 2, LSic[0..2] give the first
			// point and LSic[3..5] the second, and any nonzero flag becomes true.
			for (var i = 0; i < nLSicNum; ++i)
			{
				Points[i].x = LSic[i * 3];
				Points[i].y = LSic[i * 3 + 1];
				IsValid[i] = LSic[i * 3 + 2] != 0;
			}

			return new ReturnMessage();
		}

		/// <summary>
		/// Converts each BOOL to 1 or 0 so that o[i] matches IsValid[i] index for index, then
		/// passes the whole array with its length to the native side.
		/// </summary>
		public ReturnMessage setInvalidCharactor(INT TemplateID, BOOL[] IsValid)
		{
			var o = new int[IsValid.Length];
			for (var i = 0; i < o.Length; ++i)
				o[i] = IsValid[i].v ? 1 : 0;
			DllInterface.setInvalidCharactor(TemplateID.v, o, o.Length);
			return new ReturnMessage();
		}

		/// <summary>
		/// Unlike match, this takes the template as a picture rather than an ID, and the optional
		/// mask is checked against the template's size, not the source's. Position, Angle and
		/// Reliability are both inputs and outputs.
		/// </summary>
		public ReturnMessage correct(Picture Gray8, Picture TemplateGray8, Picture TemplateMask8,
			ref PointLF Position, ref FLOAT Angle, ref FLOAT Reliability,
			BOOL AutoUnlockGray8, BOOL AutoUnlockTemplateGray8, BOOL AutoUnlockTemplateMask8)
		{
			if (Gray8 == null || Gray8.IsNull())
				return new ReturnMessage("No 8 bit src bmp inputed.", -2);
			if (Gray8.getPixelFormat() != global::System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
				return new ReturnMessage("Input src bmp is not 8 bit.", -3);
			if (TemplateGray8 == null || TemplateGray8.IsNull())
				return new ReturnMessage("No 8 bit dst bmp inputed.", -2);
			if (TemplateGray8.getPixelFormat() != global::System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
				return new ReturnMessage("Input dst bmp is not 8 bit.", -3);
			if (TemplateMask8 != null)
			{
				if (TemplateMask8.getPixelFormat() != global::System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
					return new ReturnMessage("Input mask bmp is not 8 bit.", -3);
				if (TemplateGray8.width != TemplateMask8.width || TemplateGray8.height != TemplateMask8.height)
					return new ReturnMessage("Size of template and mask must be same.", -1);
			}

			try
			{
				Gray8.lockBits();
				TemplateGray8.lockBits();
				var p = IntPtr.Zero;
				if (TemplateMask8 != null)
				{
					TemplateMask8.lockBits();
					p = TemplateMask8.data;
				}

				// The native call reads and rewrites one four-float record in the order angle, x,
				// y, reliability. The read-back below must keep the same order.
				var fMatchInfo = new float[4]
				{
					Angle.v, (float) Position.x, (float) Position.y, Reliability.v
				};
				DllInterface.correct(Gray8.data, Gray8.width, Gray8.stride, Gray8.height,
					TemplateGray8.data, TemplateGray8.width, TemplateGray8.stride, TemplateGray8.height,
					fMatchInfo, p);
				Angle.v = fMatchInfo[0];
				Position.x = fMatchInfo[1];
				Position.y = fMatchInfo[2];
				Reliability.v = fMatchInfo[3];

				if (AutoUnlockGray8.v) Gray8.unlockBits();
				if (AutoUnlockTemplateGray8.v) TemplateGray8.unlockBits();
				if (AutoUnlockTemplateMask8.v && TemplateMask8 != null) TemplateMask8.unlockBits();
			}
			catch (Exception E)
			{
				return new ReturnMessage(E.Message, -1);
			}

			return new ReturnMessage();
		}

		public ReturnMessage match(INT TemplateID, Picture Gray8, Picture Mask8, INT Contrast,
			FLOAT SatisfiedMatchRatio,
			out PointLF Position, out FLOAT Angle, out FLOAT Reliability,
			BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
		{
			// The outputs are set before validation, so an early error return still yields a zero
			// position, angle and reliability.
			Position = new PointLF();
			Angle = new FLOAT();
			Reliability = new FLOAT();
			if (Gray8 == null || Gray8.IsNull())
				return new ReturnMessage("No 8 bit src bmp inputed.", -2);
			if (Gray8.getPixelFormat() != global::System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
				return new ReturnMessage("Input src bmp is not 8 bit.", -3);
			if (Mask8 != null)
			{
				if (Mask8.getPixelFormat() != global::System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
					return new ReturnMessage("Input mask is not 8 bit.", -3);
				if (Gray8.width != Mask8.width || Gray8.height != Mask8.height)
					return new ReturnMessage("Size of src and mask must be same.", -1);
			}

			try
			{
				Gray8.lockBits();
				var p = IntPtr.Zero;
				if (Mask8 != null)
				{
					Mask8.lockBits();
					p = Mask8.data;
				}

				// The native call fills the record in the same angle, x, y, reliability order that
				// correct uses.
				var fMatchInfo = new float[4];
				DllInterface.match(TemplateID.v, Gray8.data, Gray8.width, Gray8.stride, Gray8.height, Contrast.v, p,
					SatisfiedMatchRatio.v, fMatchInfo);
				Angle = fMatchInfo[0];
				Position.x = fMatchInfo[1];
				Position.y = fMatchInfo[2];
				Reliability = fMatchInfo[3];
				if (AutoUnlockGray8.v) Gray8.unlockBits();
				if (AutoUnlockMask8.v && Mask8 != null) Mask8.unlockBits();
			}
			catch (Exception E)
			{
				return new ReturnMessage(E.Message, -1);
			}

			return new ReturnMessage();
		}

		public ReturnMessage matchMul(INT TemplateID, Picture Gray8, Picture Mask8, INT Contrast,
			FLOAT SatisfiedMatchRatio,
			FLOAT MinMatchRatio,
			out PointLF[] Position, out FLOAT[] Angle, out FLOAT[] Reliability,
			BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
		{
			// Empty arrays are assigned first, so every error path returns zero-length results
			// instead of null.
			Position = new PointLF[0];
			Angle = new FLOAT[0];
			Reliability = new FLOAT[0];
			if (Gray8 == null || Gray8.IsNull())
				return new ReturnMessage("No 8 bit src bmp inputed.", -2);
			if (Gray8.getPixelFormat() != global::System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
				return new ReturnMessage("Input src bmp is not 8 bit.", -3);
			if (Mask8 != null)
			{
				if (Mask8.getPixelFormat() != global::System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
					return new ReturnMessage("Input mask is not 8 bit.", -3);
				if (Gray8.width != Mask8.width || Gray8.height != Mask8.height)
					return new ReturnMessage("Size of src and mask must be same.", -1);
			}

			try
			{
				Gray8.lockBits();
				var p = IntPtr.Zero;
				if (Mask8 != null)
				{
					Mask8.lockBits();
					p = Mask8.data;
				}

				// Room for 1024 records of four floats, and the native return value is how many
				// records were written.
				int nBuffMatchResult = 1024;
				var LSBuffMatchInfo = new float[nBuffMatchResult * 4];
				var nMatchNum = DllInterface.matchMul(TemplateID.v, Gray8.data, Gray8.width, Gray8.stride,
					Gray8.height, Contrast.v, p, SatisfiedMatchRatio.v, MinMatchRatio.v, LSBuffMatchInfo,
					LSBuffMatchInfo.Length);

				Position = new PointLF[nMatchNum];
				Angle = new FLOAT[nMatchNum];
				Reliability = new FLOAT[nMatchNum];

				// Record i starts at i * 4. For i = 2 the angle is element 8, x and y are elements
				// 9 and 10, and reliability is element 11.
				for (var i = 0; i < nMatchNum; ++i)
				{
					Angle[i] = LSBuffMatchInfo[i * 4];
					Position[i].x = LSBuffMatchInfo[i * 4 + 1];
					Position[i].y = LSBuffMatchInfo[i * 4 + 2];
					Reliability[i] = LSBuffMatchInfo[i * 4 + 3];
				}

				if (AutoUnlockGray8.v) Gray8.unlockBits();
				if (AutoUnlockMask8.v && Mask8 != null) Mask8.unlockBits();
			}
			catch (Exception E)
			{
				return new ReturnMessage(E.Message, -1);
			}

			return new ReturnMessage();
		}
		
		/// <summary>
		/// Searches with several loaded templates at once, passing the ID array and its length to a
		/// single native call. Each result also reports which template produced it.
		/// </summary>
		public ReturnMessage matchMultiTemplate(INTs TemplateIDs, Picture Gray8, Picture Mask8, INT Contrast,
			FLOAT SatisfiedMatchRatio, FLOAT MinMatchRatio,
			out PointLF[] Positions, out FLOAT[] Angles, out FLOAT[] Reliabilitys, out INT[] WhichTemplate, 
			BOOL AutoUnlockGray8, BOOL AutoUnlockMask8)
		{
			Positions = new PointLF[0];
			Angles = new FLOAT[0];
			Reliabilitys = new FLOAT[0];
			WhichTemplate = new INT[0];

			if (Gray8 == null || Gray8.IsNull())
				return new ReturnMessage("No 8 bit src bmp inputed.", -2);
			if (Gray8.getPixelFormat() != global::System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
				return new ReturnMessage("Input src bmp is not 8 bit.", -3);
			if (Mask8 != null)
			{
				if (Mask8.getPixelFormat() != global::System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
					return new ReturnMessage("Input mask is not 8 bit.", -3);
				if (Gray8.width != Mask8.width || Gray8.height != Mask8.height)
					return new ReturnMessage("Size of src and mask must be same.", -1);
			}

			try
			{
				Gray8.lockBits();
				var p = IntPtr.Zero;
				if (Mask8 != null)
				{
					Mask8.lockBits();
					p = Mask8.data;
				}

				int nBuffMatchResult = 1024;
				// Each record here has five floats, so the buffer holds 1024 records of five
				// floats.
				var LSBuffMatchInfo = new float[nBuffMatchResult * 5];
				var nMatchNum = DllInterface.matchMultiTemplate(TemplateIDs.v, TemplateIDs.v.Length, Gray8.data, Gray8.width, Gray8.stride,
					Gray8.height, Contrast.v, p, SatisfiedMatchRatio.v, MinMatchRatio.v, LSBuffMatchInfo,
					LSBuffMatchInfo.Length);

				Positions = new PointLF[nMatchNum];
				Angles = new FLOAT[nMatchNum];
				Reliabilitys = new FLOAT[nMatchNum];
				WhichTemplate = new INT[nMatchNum];

				for (var i = 0; i < nMatchNum; ++i)
				{
					Angles[i] = LSBuffMatchInfo[i * 5];
					Positions[i].x = LSBuffMatchInfo[i * 5 + 1];
					Positions[i].y = LSBuffMatchInfo[i * 5 + 2];
					Reliabilitys[i] = LSBuffMatchInfo[i * 5 + 3];
					// The fifth float of each record is cast to int, which truncates any
					// fractional part. It is stored as is, without being mapped back through
					// TemplateIDs.
					WhichTemplate[i] = (int)LSBuffMatchInfo[i * 5 + 4];
				}

				if (AutoUnlockGray8.v) Gray8.unlockBits();
				if (AutoUnlockMask8.v && Mask8 != null) Mask8.unlockBits();
			}
			catch (Exception E)
			{
				return new ReturnMessage(E.Message, -1);
			}

			return new ReturnMessage();
		}
	}
}
