/*
 * Sends white and gloss calibration plate data to the connected instrument through theSdk. It also
 * presses the instrument's keys remotely, returning a screenshot after each press, and holds small
 * helpers that check return codes and settings-change flags. The per-model plate setters copy
 * wavelength-keyed readings into ColorCalData lists and pass them to SetWhiteCalibrationData,
 * which maps a measurement area and DataForm to a CalDataType before calling the SDK. Every SDK
 * call stores its result in the shared ret field and targets connectedInstInfo.ComPort, and a
 * failing code raises SDKException carrying ret. The remote-mode, screen and key methods also
 * clear isConnected before throwing, so callers treat any such failure as a lost link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Dradevio;

namespace Control
{
	public partial class InstrumentHandler
	{
		/// <summary>
		/// Sends four white-plate spectra: SCI and SCE, each for the standard (Mav) and small (Sav)
		/// measurement areas, in that order. Each source collection is read by wavelength, not by
		/// position, so for every i below its Count it must hold a key equal to MinWaveLength + i ×
		/// WaveLengthPitch. For example, with MinWaveLength 400, pitch 10 and Count 31, the loop
		/// reads 400, 410, … 700. If any send fails, SetWhiteCalibrationData throws and the later
		/// sends are skipped.
		/// </summary>
		private void SetCalibrationPlateDataFor26d(CalibrationPlateData data)
		{
			// SCI白黄色,SCE白色を設定
			DataForm dataForm = new DataForm();
			// PERCENT_REFLECTANCE maps to the SCI calibration types in
			// GetCalDataTypeForWhiteCalibrationData, so the first two sends go to SCI_Standard and
			// SCI_Small.
			dataForm.DataType = DataType.PERCENT_REFLECTANCE;
			dataForm.IrradiationDirection = IrradiationDirection.Dontcare;
			var colorCalData = new ColorCalData();
			colorCalData.PlateId = data.WhitePlateID;
			colorCalData.Data = new List<double>();
			// wl walks the wavelength axis in WaveLengthPitch steps while i only bounds how many
			// readings are copied.
			int wl = data.MinWaveLength;
			for (int i = 0; i < data.MavSCIWhiteCalibrationPlateData.Count; ++i)
			{
				// The lookup key is wl, not i, so the list is filled in ascending wavelength order
				// starting at MinWaveLength.
				colorCalData.Data.Add(data.MavSCIWhiteCalibrationPlateData[wl]);
				wl += data.WaveLengthPitch;
			}
			this.SetWhiteCalibrationData(MeasArea.Standard, dataForm, colorCalData);

			// Small-area SCI data comes from the Sav collection with the same wavelength keys and
			// the same plate ID.
			var colorCalData2 = new ColorCalData();
			colorCalData2.PlateId = data.WhitePlateID;
			colorCalData2.Data = new List<double>();
			// wl must be reset before every copy loop; otherwise the next loop would start at the
			// wavelength where the previous one stopped.
			wl = data.MinWaveLength;
			for (int i = 0; i < data.SavSCIWhiteCalibrationPlateData.Count; ++i)
			{
				colorCalData2.Data.Add(data.SavSCIWhiteCalibrationPlateData[wl]);
				wl += data.WaveLengthPitch;
			}
			this.SetWhiteCalibrationData(MeasArea.Small, dataForm, colorCalData2);

			// Changing the shared DataForm here retargets the remaining calls to SCE_Standard and
			// SCE_Small. The form is read when each send is made, so data already sent stays under
			// SCI.
			dataForm.DataType = DataType.SPECTRAL_REFLECTANCE;

			var colorCalData3 = new ColorCalData();
			colorCalData3.PlateId = data.WhitePlateID;
			colorCalData3.Data = new List<double>();
			wl = data.MinWaveLength;
			for (int i = 0; i < data.MavSCEWhiteCalibrationPlateData.Count; ++i)
			{
				colorCalData3.Data.Add(data.MavSCEWhiteCalibrationPlateData[wl]);
				wl += data.WaveLengthPitch;
			}
			// Standard-area SCE spectrum; the next block repeats it for the small area.
			this.SetWhiteCalibrationData(MeasArea.Standard, dataForm, colorCalData3);

			var colorCalData4 = new ColorCalData();
			colorCalData4.PlateId = data.WhitePlateID;
			colorCalData4.Data = new List<double>();
			wl = data.MinWaveLength;
			for (int i = 0; i < data.SavSCEWhiteCalibrationPlateData.Count; ++i)
			{
				colorCalData4.Data.Add(data.SavSCEWhiteCalibrationPlateData[wl]);
				wl += data.WaveLengthPitch;
			}
			this.SetWhiteCalibrationData(MeasArea.Small, dataForm, colorCalData4);
		}

		/// <summary>
		/// Copies wavelengths the same way as the 26d setter but sends only standard-area data: SCI
		/// first, then SCE. No Sav (small-area) collections are read.
		/// </summary>
		private void SetCalibrationPlateDataFor25d(CalibrationPlateData data)
		{
			// SCI白黄色,SCE白色を設定
			DataForm dataForm = new DataForm();
			dataForm.DataType = DataType.PERCENT_REFLECTANCE;
			dataForm.IrradiationDirection = IrradiationDirection.Dontcare;
			var colorCalData = new ColorCalData();
			colorCalData.PlateId = data.WhitePlateID;
			colorCalData.Data = new List<double>();
			int wl = data.MinWaveLength;
			for (int i = 0; i < data.MavSCIWhiteCalibrationPlateData.Count; ++i)
			{
				colorCalData.Data.Add(data.MavSCIWhiteCalibrationPlateData[wl]);
				wl += data.WaveLengthPitch;
			}
			this.SetWhiteCalibrationData(MeasArea.Standard, dataForm, colorCalData);


			// From here the form maps to SCE_Standard, so the second send lands in the SCE slot.
			dataForm.DataType = DataType.SPECTRAL_REFLECTANCE;

			var colorCalData3 = new ColorCalData();
			colorCalData3.PlateId = data.WhitePlateID;
			colorCalData3.Data = new List<double>();
			wl = data.MinWaveLength;
			for (int i = 0; i < data.MavSCEWhiteCalibrationPlateData.Count; ++i)
			{
				colorCalData3.Data.Add(data.MavSCEWhiteCalibrationPlateData[wl]);
				wl += data.WaveLengthPitch;
			}
			this.SetWhiteCalibrationData(MeasArea.Standard, dataForm, colorCalData3);

		}

		/// <summary>
		/// Same effect as the 25d setter: standard-area SCI and SCE spectra only, with the same
		/// wavelength-key rule for both source collections.
		/// </summary>
		private void SetCalibrationPlateDataFor23d(CalibrationPlateData data)
		{
			// SCI白黄色,SCE白色を設定
			DataForm dataForm = new DataForm();
			dataForm.DataType = DataType.PERCENT_REFLECTANCE;
			dataForm.IrradiationDirection = IrradiationDirection.Dontcare;
			var colorCalData = new ColorCalData();
			colorCalData.PlateId = data.WhitePlateID;
			colorCalData.Data = new List<double>();
			int wl = data.MinWaveLength;
			for (int i = 0; i < data.MavSCIWhiteCalibrationPlateData.Count; ++i)
			{
				colorCalData.Data.Add(data.MavSCIWhiteCalibrationPlateData[wl]);
				wl += data.WaveLengthPitch;
			}
			this.SetWhiteCalibrationData(MeasArea.Standard, dataForm, colorCalData);


			dataForm.DataType = DataType.SPECTRAL_REFLECTANCE;

			var colorCalData3 = new ColorCalData();
			colorCalData3.PlateId = data.WhitePlateID;
			colorCalData3.Data = new List<double>();
			wl = data.MinWaveLength;
			for (int i = 0; i < data.MavSCEWhiteCalibrationPlateData.Count; ++i)
			{
				colorCalData3.Data.Add(data.MavSCEWhiteCalibrationPlateData[wl]);
				wl += data.WaveLengthPitch;
			}
			this.SetWhiteCalibrationData(MeasArea.Standard, dataForm, colorCalData3);

		}

		/// <summary>
		/// M型 補正板データを設定
		/// </summary>
		/// <param name="data">補正板</param>
		/// <param name="countUpAction">プログレスカウントアップ</param>
		public void SetCalibrationPlateDataForM6(CalibrationPlateData_M6 data, Action countUpAction)
		{
			// Sends one white-plate spectrum per viewing angle, twelve in all. There are six on
			// the L side (LM15, L15, L25, L45, L75, L110) and six on the R side (RM15 through
			// R110), and each goes to its matching SCE CalDataType. countUpAction runs after each
			// successful send, so a progress counter reaches 12 only if every send succeeds. The
			// first failure throws and leaves the remaining angles unsent.
			this.SetWhiteCalibrationData(CalDataType.SCE_LM15DegreeWhite,
				new ColorCalData()
				{
					PlateId = data.WhitePlateID,
					Data = data.GetCalibrationWaveList(Control.CalibrationPlateData_M6.Angle.LM15)
				},
				countUpAction);

			this.SetWhiteCalibrationData(CalDataType.SCE_L15DegreeWhite,
				new ColorCalData()
				{
					PlateId = data.WhitePlateID,
					Data = data.GetCalibrationWaveList(Control.CalibrationPlateData_M6.Angle.L15)
				},
				countUpAction);

			this.SetWhiteCalibrationData(CalDataType.SCE_L25DegreeWhite,
				new ColorCalData()
				{
					PlateId = data.WhitePlateID,
					Data = data.GetCalibrationWaveList(Control.CalibrationPlateData_M6.Angle.L25)
				},
				countUpAction);

			this.SetWhiteCalibrationData(CalDataType.SCE_L45DegreeWhite,
				new ColorCalData()
				{
					PlateId = data.WhitePlateID,
					Data = data.GetCalibrationWaveList(Control.CalibrationPlateData_M6.Angle.L45)
				},
				countUpAction);

			this.SetWhiteCalibrationData(CalDataType.SCE_L75DegreeWhite,
				new ColorCalData()
				{
					PlateId = data.WhitePlateID,
					Data = data.GetCalibrationWaveList(Control.CalibrationPlateData_M6.Angle.L75)
				},
				countUpAction);

			this.SetWhiteCalibrationData(CalDataType.SCE_L110DegreeWhite,
				new ColorCalData()
				{
					PlateId = data.WhitePlateID,
					Data = data.GetCalibrationWaveList(Control.CalibrationPlateData_M6.Angle.L110)
				},
				countUpAction);

			this.SetWhiteCalibrationData(CalDataType.SCE_RM15DegreeWhite,
				new ColorCalData()
				{
					PlateId = data.WhitePlateID,
					Data = data.GetCalibrationWaveList(Control.CalibrationPlateData_M6.Angle.RM15)
				},
				countUpAction);

			this.SetWhiteCalibrationData(CalDataType.SCE_R15DegreeWhite,
				new ColorCalData()
				{
					PlateId = data.WhitePlateID,
					Data = data.GetCalibrationWaveList(Control.CalibrationPlateData_M6.Angle.R15)
				},
				countUpAction);

			this.SetWhiteCalibrationData(CalDataType.SCE_R25DegreeWhite,
				new ColorCalData()
				{
					PlateId = data.WhitePlateID,
					Data = data.GetCalibrationWaveList(Control.CalibrationPlateData_M6.Angle.R25)
				},
				countUpAction);

			this.SetWhiteCalibrationData(CalDataType.SCE_R45DegreeWhite,
				new ColorCalData()
				{
					PlateId = data.WhitePlateID,
					Data = data.GetCalibrationWaveList(Control.CalibrationPlateData_M6.Angle.R45)
				},
				countUpAction);

			this.SetWhiteCalibrationData(CalDataType.SCE_R75DegreeWhite,
				new ColorCalData()
				{
					PlateId = data.WhitePlateID,
					Data = data.GetCalibrationWaveList(Control.CalibrationPlateData_M6.Angle.R75)
				},
				countUpAction);

			this.SetWhiteCalibrationData(CalDataType.SCE_R110DegreeWhite,
				new ColorCalData()
				{
					PlateId = data.WhitePlateID,
					Data = data.GetCalibrationWaveList(Control.CalibrationPlateData_M6.Angle.R110)
				},
				countUpAction);
		}

		/// <summary>
		/// Performs the same four sends as the 26d setter, but only when WhitePlateID is nonzero.
		/// With an ID of 0 the method returns without sending anything and without raising an
		/// error.
		/// </summary>
		private void SetCalibrationPlateDataFor17d(CalibrationPlateData data)
		{
			if (data.WhitePlateID != 0)
			{
				// SCI白黄色,SCE白色を設定
				DataForm dataForm = new DataForm();
				dataForm.DataType = DataType.PERCENT_REFLECTANCE;
				dataForm.IrradiationDirection = IrradiationDirection.Dontcare;
				var colorCalData = new ColorCalData();
				colorCalData.PlateId = data.WhitePlateID;
				colorCalData.Data = new List<double>();
				int wl = data.MinWaveLength;
				for (int i = 0; i < data.MavSCIWhiteCalibrationPlateData.Count; ++i)
				{
					colorCalData.Data.Add(data.MavSCIWhiteCalibrationPlateData[wl]);
					wl += data.WaveLengthPitch;
				}
				this.SetWhiteCalibrationData(MeasArea.Standard, dataForm, colorCalData);

				var colorCalData2 = new ColorCalData();
				colorCalData2.PlateId = data.WhitePlateID;
				colorCalData2.Data = new List<double>();
				wl = data.MinWaveLength;
				for (int i = 0; i < data.SavSCIWhiteCalibrationPlateData.Count; ++i)
				{
					colorCalData2.Data.Add(data.SavSCIWhiteCalibrationPlateData[wl]);
					wl += data.WaveLengthPitch;
				}
				this.SetWhiteCalibrationData(MeasArea.Small, dataForm, colorCalData2);

				dataForm.DataType = DataType.SPECTRAL_REFLECTANCE;

				var colorCalData3 = new ColorCalData();
				colorCalData3.PlateId = data.WhitePlateID;
				colorCalData3.Data = new List<double>();
				wl = data.MinWaveLength;
				for (int i = 0; i < data.MavSCEWhiteCalibrationPlateData.Count; ++i)
				{
					colorCalData3.Data.Add(data.MavSCEWhiteCalibrationPlateData[wl]);
					wl += data.WaveLengthPitch;
				}
				this.SetWhiteCalibrationData(MeasArea.Standard, dataForm, colorCalData3);

				var colorCalData4 = new ColorCalData();
				colorCalData4.PlateId = data.WhitePlateID;
				colorCalData4.Data = new List<double>();
				wl = data.MinWaveLength;
				for (int i = 0; i < data.SavSCEWhiteCalibrationPlateData.Count; ++i)
				{
					colorCalData4.Data.Add(data.SavSCEWhiteCalibrationPlateData[wl]);
					wl += data.WaveLengthPitch;
				}
				this.SetWhiteCalibrationData(MeasArea.Small, dataForm, colorCalData4);
			}
		}

		/// <summary>
		/// Performs the standard-area SCI and SCE sends of the 25d setter, but skips them entirely
		/// when WhitePlateID is 0.
		/// </summary>
		private void SetCalibrationPlateDataFor16d(CalibrationPlateData data)
		{
			if (data.WhitePlateID != 0)
			{
				// SCI白黄色,SCE白色を設定
				DataForm dataForm = new DataForm();
				dataForm.DataType = DataType.PERCENT_REFLECTANCE;
				dataForm.IrradiationDirection = IrradiationDirection.Dontcare;
				var colorCalData = new ColorCalData();
				colorCalData.PlateId = data.WhitePlateID;
				colorCalData.Data = new List<double>();
				int wl = data.MinWaveLength;
				for (int i = 0; i < data.MavSCIWhiteCalibrationPlateData.Count; ++i)
				{
					colorCalData.Data.Add(data.MavSCIWhiteCalibrationPlateData[wl]);
					wl += data.WaveLengthPitch;
				}
				this.SetWhiteCalibrationData(MeasArea.Standard, dataForm, colorCalData);


				dataForm.DataType = DataType.SPECTRAL_REFLECTANCE;

				var colorCalData3 = new ColorCalData();
				colorCalData3.PlateId = data.WhitePlateID;
				colorCalData3.Data = new List<double>();
				wl = data.MinWaveLength;
				for (int i = 0; i < data.MavSCEWhiteCalibrationPlateData.Count; ++i)
				{
					colorCalData3.Data.Add(data.MavSCEWhiteCalibrationPlateData[wl]);
					wl += data.WaveLengthPitch;
				}
				this.SetWhiteCalibrationData(MeasArea.Standard, dataForm, colorCalData3);
			}
		}

		/// <summary>
		/// CalDataTypeを測定領域とデータフォームから判定し返却
		/// </summary>
		/// <param name="area">測定領域</param>
		/// <param name="form">データ形式</param>
		/// <returns>校正データ種別</returns>
		private CalDataType GetCalDataTypeForWhiteCalibrationData(MeasArea area, DataForm form)
		{
			// Maps the area and data type to a calibration slot. Standard with PERCENT_REFLECTANCE
			// gives SCI_Standard, and Standard with SPECTRAL_REFLECTANCE gives SCE_Standard. Any
			// area other than Standard takes the Small branch.
			CalDataType calDataType;
			if (area == MeasArea.Standard)
			{
				if (form.DataType == DataType.PERCENT_REFLECTANCE)
				{
					calDataType = CalDataType.SCI_Standard;
				}
				else if (form.DataType == DataType.SPECTRAL_REFLECTANCE)
				{
					calDataType = CalDataType.SCE_Standard;
				}
				else
				{
					// On the standard area, any other data type falls back to SCI_Standard.
					calDataType = CalDataType.SCI_Standard;
				}
			}
			else
			{
				if (form.DataType == DataType.PERCENT_REFLECTANCE)
				{
					calDataType = CalDataType.SCI_Small;
				}
				else if (form.DataType == DataType.SPECTRAL_REFLECTANCE)
				{
					calDataType = CalDataType.SCE_Small;
				}
				else
				{
					// On a non-standard area, any other data type yields SCE_Standard, not one of
					// the Small types.
					calDataType = CalDataType.SCE_Standard;
				}
			}

			return calDataType;
		}

		/// <summary>
		/// 白色校正板データを取得
		/// </summary>
		/// <param name="area">測定領域</param>
		/// <param name="form">データ形式</param>
		/// <returns>取得データ</returns>
		private ColorCalData GetWhiteCalibrationData(MeasArea area, DataForm form)
		{
			CalDataType calDataType;
			// Resolves the slot exactly as the area-and-form setter does, so a get and a set with
			// the same area and form address the same stored data.
			calDataType = GetCalDataTypeForWhiteCalibrationData(area, form);

			return GetWhiteCalibrationData(calDataType);
		}

		/// <summary>
		/// 白色校正板データを取得
		/// </summary>
		/// <param name="calDataType">測定領域</param>
		/// <returns>取得データ</returns>
		private ColorCalData GetWhiteCalibrationData(CalDataType calDataType)
		{
			// 白色標準板のデータを取得する
			ColorCalData getCalData = new ColorCalData();
			// getCalData is filled in by the SDK call, and ret keeps the result so the exception
			// below can report it.
			ret = theSdk.GetWhiteCalibrationData(calDataType, getCalData, connectedInstInfo.ComPort);
			if (IsSucceeded(ret.errorCode))
			{
				return getCalData;
			}

		// Reached only when the call returns a code that is not normal; the SDKException carries
		// ret and the ID_ERROR_SETTING_GET key.
		throw new SDKException("Get white calibration data Error",
			"ID_ERROR_SETTING_GET", ret);
		}

		/// <summary>
		/// 白色校正板データを設定
		/// </summary>
		/// <param name="area">測定領域</param>
		/// <param name="form">データ形式</param>
		/// <param name="data">取得データ</param>
		private void SetWhiteCalibrationData(
			MeasArea area, DataForm form, ColorCalData data)
		{
			CalDataType calDataType;
			// This overload serves the wavelength-list setters and passes no progress callback.
			// The M6 setter calls the CalDataType overload directly so that it can supply one.
			calDataType = GetCalDataTypeForWhiteCalibrationData(area, form);
			SetWhiteCalibrationData(calDataType, data);
		}

		/// <summary>
		/// 白色校正板データを設定
		/// </summary>
		/// <param name="calDataType">測定領域/データ形式</param>
		/// <param name="data">取得データ</param>
		/// <param name="countUpAction">プログレスカウントアップ</param>
		private void SetWhiteCalibrationData(
			CalDataType calDataType, ColorCalData data, Action countUpAction = null)
		{
			// The send uses the stored port, so a device must already be connected when any plate
			// setter runs.
			ret = theSdk.SetWhiteCalibrationData(
				calDataType, data, connectedInstInfo.ComPort);
			if (IsSucceeded(ret.errorCode))
			{
				// countUpAction is optional and runs only after a successful send, so progress
				// never advances for a failed one.
				if (countUpAction != null)
					countUpAction();
			}
			else
			{
				throw new SDKException("Set white calibration data  Error",
					"ID_ERROR_SETTING_SET", ret);
			}
		}

		/// <summary>
		/// 光沢値校正板データを取得
		/// </summary>
		/// <param name="area">測定領域</param>
		/// <returns>取得データ</returns>
		private GlossCalData GetGlossCalibrationData(MeasArea area)
		{
			// 光沢値校正板のデータを取得する
			GlossCalData getCalData = new GlossCalData();
			// Works like the white-data getter but is keyed by measurement area alone, with no
			// DataForm mapping.
			ret = theSdk.GetGlossCalibrationData(
				area, getCalData, connectedInstInfo.ComPort);
			if (IsSucceeded(ret.errorCode))
			{
				return getCalData;
			}

			throw new SDKException("Get Gloss calibration data Error", "ID_ERROR_SETTING_GET", ret);
		}

		/// <summary>
		/// 光沢値校正板データを設定
		/// </summary>
		/// <param name="area">測定領域</param>
		/// <param name="data">取得データ</param>
		private void SetGlossCalibrationData(MeasArea area, GlossCalData data)
		{
			// Unlike the white-data setter, this takes no progress callback, and success returns
			// silently.
			ret = theSdk.SetGlossCalibrationData(area, data, connectedInstInfo.ComPort);
			if (!IsSucceeded(ret.errorCode))
			{
				throw new SDKException("Set Gloss calibration data  Error",
					"ID_ERROR_SETTING_SET", ret);
			}
		}


		/// <summary>
		/// リモートモードをONにする。
		/// </summary>
		public void RemoteModeON()
		{

			// Switches the instrument into remote operation. isRemoteMode is set only on success,
			// and a failure clears isConnected as well as throwing.
			ret = theSdk.SetOperationMode(OnOff.On, connectedInstInfo.ComPort);
			if (IsSucceeded(ret.errorCode))
			{
				isRemoteMode = true;
			}
			else
			{
				isConnected = false;
				throw new SDKException("RemoteMode Error",
					"ID_ERROR_CONNECT", ret);
			}
		}

		/// <summary>
		/// リモートモードをOFFにする。
		/// </summary>
		public void RemoteModeOFF()
		{
			// If switching off fails, isRemoteMode stays as it was while isConnected is cleared.
			ret = theSdk.SetOperationMode(OnOff.Off, connectedInstInfo.ComPort);
			if (IsSucceeded(ret.errorCode))
			{
				isRemoteMode = false;
			}
			else
			{
				isConnected = false;
				throw new SDKException("RemoteMode Error",
					"ID_ERROR_CONNECT", ret);
			}
		}

		/// <summary>
		/// 分光測色計の画面を取得する。
		/// </summary>
		public ImageInfo GetInstDisplayImage()
		{
			ImageInfo imageData = new ImageInfo();
			// imageData is filled by the SDK, and a failure here also clears isConnected. Every
			// key method ends with this call, so a key press that succeeded can still end in a
			// connection error raised from here.
			ret = theSdk.GetScreenImage(imageData, connectedInstInfo.ComPort);
			if (IsSucceeded(ret.errorCode))
			{
				return imageData;
			}
			else
			{
				isConnected = false;
				throw new SDKException("Get Image Error",
					"ID_ERROR_CONNECT", ret);
			}
		}

		/// <summary>
		/// measボタンを押す
		/// </summary>
		public ImageInfo MeasureBtn()
		{
			// Each key method presses one key and then returns a fresh screenshot, so the caller
			// sees the screen after the key took effect. A failed press clears isConnected and
			// throws before any image is requested.
			ret = theSdk.PressKey(KeyInfo.Measure, connectedInstInfo.ComPort);
			if (IsSucceeded(ret.errorCode))
			{
				return GetInstDisplayImage();
			}
			else
			{
				isConnected = false;
				throw new SDKException("Remote Control Error",
					"ID_ERROR_CONNECT", ret);
			}
		}

		/// <summary>
		/// SETボタンを押す
		/// </summary>
		public ImageInfo STBtn()
		{
			// Sends KeyInfo.SET, using the same press-then-capture flow.
			ret = theSdk.PressKey(KeyInfo.SET, connectedInstInfo.ComPort);
			if (IsSucceeded(ret.errorCode))
			{
				return GetInstDisplayImage();
			}
			else
			{
				isConnected = false;
				throw new SDKException("Remote Control Error",
					"ID_ERROR_CONNECT", ret);
			}
		}

		/// <summary>
		/// ESCボタンを押す
		/// </summary>
		public ImageInfo ESCBtn()
		{
			// Sends KeyInfo.Esc; the returned image shows the screen after the key was handled.
			ret = theSdk.PressKey(KeyInfo.Esc, connectedInstInfo.ComPort);
			if (IsSucceeded(ret.errorCode))
			{
				return GetInstDisplayImage();
			}
			else
			{
				isConnected = false;
				throw new SDKException("Remote Control Error",
					"ID_ERROR_CONNECT", ret);
			}
		}

		/// <summary>
		/// Captureボタンを押す
		/// </summary>
		public ImageInfo CameraBtn()
		{
			// Capture is the only key followed by a fixed pause before the screenshot; the other
			// key methods fetch the image immediately.
			ret = theSdk.PressKey(KeyInfo.Capture, connectedInstInfo.ComPort);
			if (IsSucceeded(ret.errorCode))
			{
				// Blocks for two seconds so the screen is read after the capture key has had time
				// to act.
				WaitGetInstDisplayImage();
				return GetInstDisplayImage();
			}
			else
			{
				isConnected = false;
				throw new SDKException("Remote Control Error",
					"ID_ERROR_CONNECT", ret);
			}
		}

		/// <summary>
		/// 分光測色計の画面取得前に待機する。
		/// </summary>
		public void WaitGetInstDisplayImage()
		{
			// Blocks the calling thread for 2000 ms. On a UI thread, the interface stops
			// responding for that time.
			Thread.Sleep(2000);
		}

		/// <summary>
		/// OKボタンを押す
		/// </summary>
		public ImageInfo OkBtn()
		{
			// The OK key is sent to the instrument as KeyInfo.Enter.
			ret = theSdk.PressKey(KeyInfo.Enter, connectedInstInfo.ComPort);
			if (IsSucceeded(ret.errorCode))
			{
				return GetInstDisplayImage();
			}
			else
			{
				isConnected = false;
				throw new SDKException("Remote Control Error",
					"ID_ERROR_CONNECT", ret);
			}
		}

		/// <summary>
		/// Menuボタンを押す
		/// </summary>
		public ImageInfo MenuBtn()
		{
			// Sends KeyInfo.Menu and returns the resulting screen.
			ret = theSdk.PressKey(KeyInfo.Menu, connectedInstInfo.ComPort);
			if (IsSucceeded(ret.errorCode))
			{
				return GetInstDisplayImage();
			}
			else
			{
				isConnected = false;
				throw new SDKException("Remote Control Error",
					"ID_ERROR_CONNECT", ret);
			}
		}

		/// <summary>
		/// 上ボタンを押す
		/// </summary>
		public ImageInfo UpBtn()
		{
			// The four arrow-key methods differ only in the KeyInfo value they send; each failure
			// path clears isConnected the same way.
			ret = theSdk.PressKey(KeyInfo.UP, connectedInstInfo.ComPort);
			if (IsSucceeded(ret.errorCode))
			{
				return GetInstDisplayImage();
			}
			else
			{
				isConnected = false;
				throw new SDKException("Remote Control Error",
					"ID_ERROR_CONNECT", ret);
			}
		}

		/// <summary>
		/// 下ボタンを押す
		/// </summary>
		public ImageInfo DownBtn()
		{
			ret = theSdk.PressKey(KeyInfo.DOWN, connectedInstInfo.ComPort);
			if (IsSucceeded(ret.errorCode))
			{
				return GetInstDisplayImage();
			}
			else
			{
				isConnected = false;
				throw new SDKException("Remote Control Error",
					"ID_ERROR_CONNECT", ret);
			}
		}

		/// <summary>
		/// 右ボタンを押す
		/// </summary>
		public ImageInfo RightBtn()
		{
			ret = theSdk.PressKey(KeyInfo.RIGHT, connectedInstInfo.ComPort);
			if (IsSucceeded(ret.errorCode))
			{
				return GetInstDisplayImage();
			}
			else
			{
				isConnected = false;
				throw new SDKException("Remote Control Error",
					"ID_ERROR_CONNECT", ret);
			}
		}

		/// <summary>
		/// 左ボタンを押す
		/// </summary>
		public ImageInfo LeftBtn()
		{
			ret = theSdk.PressKey(KeyInfo.LEFT, connectedInstInfo.ComPort);
			if (IsSucceeded(ret.errorCode))
			{
				return GetInstDisplayImage();
			}
			else
			{
				isConnected = false;
				throw new SDKException("Remote Control Error",
					"ID_ERROR_CONNECT", ret);
			}
		}


		/// <summary>
		/// 画面に表示する文字列の変換を行います。
		/// </summary>
		/// <param name="converter">
		///  コンバート情報が格納されたDictionaryオブジェクト
		/// </param>
		/// <param name="from">
		///  コンバート元の情報
		/// </param>
		/// <param name="to">
		///  コンバート後の情報
		/// </param>
		private void ConvertParamIntToString<T>(
			Dictionary<T, string> converter,
			List<int> from,
			out List<string> to)
		{
			// Builds a new list by casting each int to the enum T with Enum.ToObject and looking
			// up its display string, keeping the order of from. For example, from = [0, 2] with
			// converter entries for those two enum values gives their two strings in that order.
			// Any failure inside is replaced by a plain Exception with no message, including a
			// value missing from converter, T not being an enum, or a null argument.
			try
			{
				to = new List<string>();
				foreach (int item in from)
				{
					// The cast fails at run time if T is not an enum, because Enum.ToObject needs
					// an enum type; the generic parameter has no constraint.
					to.Add(converter[(T)Enum.ToObject(typeof(T), item)]);
				}
			}
			catch
			{
				throw new Exception();
			};
		}

		/// <summary>
		///     エラーコードを判定します。
		/// </summary>
		/// <param name="retCode">
		///     エラーコード
		/// </param>
		/// <returns>
		///     正常場合は <see langword="true"/>、エラーの場合は <see langword="false"/>。
		/// </returns>
		private bool IsSucceeded(int retCode)
		{
			// A code counts as success exactly when ErrorDefine.IsNormalCode says so, and every
			// SDK result in this class goes through this check.
			return ErrorDefine.IsNormalCode(retCode);
		}

		/// <summary>
		///     リターンコードを評価し、サポート可能かを判定します。
		/// </summary>
		/// <param name="retCode">レスポンスコード。</param>
		/// <returns>サポート可能な場合は <c>true</c>、サポート不可能な場合は <c>false</c>。</returns>
		/// <remarks>
		///     受信したレスポンスコードを評価し、エラーがサポートされていないものであるかを判定します。
		/// </remarks>
		private bool IsSupported(int retCode)
		{
			// サポートしていない場合
			if (retCode == (int)Dradevio.ErrorCode.CANNOT_COMMAND)
			{
				// Only CANNOT_COMMAND marks an item as unsupported. Every other code returns true,
				// including other errors, so callers still need IsSucceeded to tell success from
				// failure.
				return false;
			}

			return true;
		}

		/// <summary>
		///     サポートしていない設定項目を表示する一覧に、追加する
		/// </summary>
		/// <param name="pItem">サポートしていない設定項目名</param>
		private void AddNotSupportItemList(string item)
		{
			// サポートしていないアイテムリストに、追加
			NotSupportItemList.Add(item);
		}

		/// <summary>
		///     専門家モードの、設定反映要否の判定
		/// </summary>
		/// <returns>
		///     <see langword="true"/> 更新あり
		///     <see langword="false"/>  更新なし
		/// </returns>
		private bool IsSMCModified()
		{
			//専門家モードそのものが変更されていたら、設定を反映させる
			if (this.instSettingsData.Modifies.IsModifiedIsSMCMode ||
			    this.instSettingsData.Modifies.IsModifiedSMCNum ||
			    this.instSettingsData.Modifies.IsModifiedSMCThreshold)
				return true;

			// Reached when none of the three SMC change flags is set; the flags are only read here
			// and are never reset.
			return false;
		}

		/// <summary>
		///     指示値表示種類の、設定反映要否の判定
		/// </summary>
		/// <returns>
		///     <see langword="true"/> 更新あり
		///     <see langword="false"/>  更新なし
		/// </returns>
		private bool IsDisplayTypeModified()
		{
			//指示値表示種類そのものが変更されていたら、設定を反映させる
			if (this.instSettingsData.Modifies.IsModifiedIsDisplayAbs ||
			    this.instSettingsData.Modifies.IsModifiedIsDisplayDif ||
			    this.instSettingsData.Modifies.IsModifiedIsDisplayAbsDif ||
			    this.instSettingsData.Modifies.IsModifiedIsDisplayPassFail ||
			    this.instSettingsData.Modifies.IsModifiedIsDisplayCustom ||
			    this.instSettingsData.Modifies.IsModifiedIsDisplayAbsGraph ||
			    this.instSettingsData.Modifies.IsModifiedIsDisplayDifGraph ||
			    this.instSettingsData.Modifies.IsModifiedIsDisplaySpecGraph ||
			    this.instSettingsData.Modifies.IsModifiedIsDisplayMI ||
			    this.instSettingsData.Modifies.IsModifiedIsDisplayLineGraph ||
			    this.instSettingsData.Modifies.IsModifiedIsDisplayAudi2000Ec ||
			    this.instSettingsData.Modifies.IsModifiedIsDisplayAudi2000Ep)
				return true;

			// Reached when none of the twelve display-type change flags is set, so the
			// display-type setting does not need to be sent.
			return false;
		}

		/// <summary>
		///     指示値表示のパラメトリック設定の、設定反映要否の判定。
		/// </summary>
		/// <returns>
		///     <see langword="true"/> 更新あり
		///     <see langword="false"/> 更新なし
		/// </returns>
		private bool IsParametricModified()
		{
			//指示値表示のパラメトリック設定そのものが変更されていたら、設定を反映させる
			if (this.instSettingsData.Modifies.IsModifiedParametricCMCl ||
			    this.instSettingsData.Modifies.IsModifiedParametricCMCc ||
			    this.instSettingsData.Modifies.IsModifiedParametricE94l ||
			    this.instSettingsData.Modifies.IsModifiedParametricE94c ||
			    this.instSettingsData.Modifies.IsModifiedParametricE94h ||
			    this.instSettingsData.Modifies.IsModifiedParametricE00l ||
			    this.instSettingsData.Modifies.IsModifiedParametricE00c ||
			    this.instSettingsData.Modifies.IsModifiedParametricE00h ||
			    this.instSettingsData.Modifies.IsModifiedParametricE94SPl ||
			    this.instSettingsData.Modifies.IsModifiedParametricE94SPc ||
			    this.instSettingsData.Modifies.IsModifiedParametricE94SPh)
				return true;

			// Reached when none of the eleven parametric change flags (CMC l/c and the ΔE*94,
			// ΔE*00 and ΔE*94SP l/c/h values) is set.
			return false;
		}

		/// <summary>
		///  SCI指示値表示のパラメトリック設定の、設定反映要否の判定
		/// </summary>
		/// <returns>
		///     <see langword="true"/> 更新あり
		///     <see langword="false"/> 更新なし
		/// </returns>

		private bool IsSCIParametricModified()
		{
			//SCI指示値表示のパラメトリック設定そのものが変更されていたら、設定を反映させる
			if (this.instSettingsData.Modifies.IsModifiedSCIParametricCMCl ||
			    this.instSettingsData.Modifies.IsModifiedSCIParametricCMCc ||
			    this.instSettingsData.Modifies.IsModifiedSCIParametricE94l ||
			    this.instSettingsData.Modifies.IsModifiedSCIParametricE94c ||
			    this.instSettingsData.Modifies.IsModifiedSCIParametricE94h ||
			    this.instSettingsData.Modifies.IsModifiedSCIParametricE00l ||
			    this.instSettingsData.Modifies.IsModifiedSCIParametricE00c ||
			    this.instSettingsData.Modifies.IsModifiedSCIParametricE00h ||
			    this.instSettingsData.Modifies.IsModifiedSCIParametricE94SPl ||
			    this.instSettingsData.Modifies.IsModifiedSCIParametricE94SPc ||
			    this.instSettingsData.Modifies.IsModifiedSCIParametricE94SPh)
				return true;

			// Same eleven-flag check as the plain parametric test, but over the SCI-specific
			// flags.
			return false;
		}

		/// <summary>
		///     SCE指示値表示のパラメトリック設定の、設定反映要否の判定。
		/// </summary>
		/// <returns>
		///     <see langword="true"/> 更新あり
		///     <see langword="false"/> 更新なし
		/// </returns>

		private bool IsSCEParametricModified()
		{
			//SCE指示値表示のパラメトリック設定そのものが変更されていたら、設定を反映させる
			if (this.instSettingsData.Modifies.IsModifiedSCEParametricCMCl ||
			    this.instSettingsData.Modifies.IsModifiedSCEParametricCMCc ||
			    this.instSettingsData.Modifies.IsModifiedSCEParametricE94l ||
			    this.instSettingsData.Modifies.IsModifiedSCEParametricE94c ||
			    this.instSettingsData.Modifies.IsModifiedSCEParametricE94h ||
			    this.instSettingsData.Modifies.IsModifiedSCEParametricE00l ||
			    this.instSettingsData.Modifies.IsModifiedSCEParametricE00c ||
			    this.instSettingsData.Modifies.IsModifiedSCEParametricE00h ||
			    this.instSettingsData.Modifies.IsModifiedSCEParametricE94SPl ||
			    this.instSettingsData.Modifies.IsModifiedSCEParametricE94SPc ||
			    this.instSettingsData.Modifies.IsModifiedSCEParametricE94SPh)
				return true;

			// Same eleven-flag check over the SCE-specific flags; a false result means the SCE
			// parametric settings need no update.
			return false;
		}



		/// <summary>
		///  公差項目の変更があるかどうかを判定
		/// </summary>
		/// <param name="isModifiedTorerance1"> Tolerance1の各公差項目の変更有無を格納した辞書型</param>
		/// <param name="isModifiedTorerance2"> Tolerance2の各公差項目の変更有無を格納した辞書型</param>
		/// <returns>
		/// <see langword="true"/> Tolerance１もしくはTolerance2に変更がある場合
		/// <see langword="false"/> Tolerance１とTolerance2いずれも変更がない場合
		/// </returns>
		private bool IsToleranceModified(IDictionary<string, bool> isModifiedTorerance1, IDictionary<string, bool> isModifiedTorerance2)
		{
			// Tolerance1とTolerance2に変更があるかを判定
			if (isModifiedTorerance1.Any(x => x.Value) ||
			    isModifiedTorerance2.Any(x => x.Value))
				return true;

			// Tolerance1とTolerance2いずれも変更がない場合
			return false;
		}

		/// <summary>
		///  公差項目の変更があるかどうかを判定(M6)
		/// </summary>
		/// <param name="isModifiedTolerance"> Tolerance1の各公差項目の変更有無を格納した辞書型</param>
		/// <returns>
		/// <see langword="true"/> Tolerance１に変更がある場合
		/// <see langword="false"/> Tolerance１に変更がない場合
		/// </returns>
		private bool IsToleranceModifiedM6(IDictionary<string, bool> isModifiedTolerance)
		{
			// Tolerance1に変更があるかを判定
			if (isModifiedTolerance.Any(x => x.Value))
				return true;

			// Tolerance1に変更がない場合
			return false;
		}

		/// <summary>
		///     パラメトリック設定の変更があるかどうかを判定
		/// </summary>
		/// <param name="isModifiedParametric">指示値表示 パラメトリック設定 CMCl, CMCc, ΔE*94l, ΔE*94c, ΔE*94h, ΔE*00l, ΔE*00c, ΔE*00h, ΔE*94SPlの各パラメトリック値の変更有無を格納した辞書型</param>
		/// <returns>
		///     <see langword="true"/> いずれかに変更がある場合
		///     <see langword="false"/> いずれも変更がない場合
		/// </returns>

		private bool IsModifiedParametric(IDictionary<string, bool> isModifiedParametric)
		{
			// CMCl, CMCc, ΔE*94l, ΔE*94c, ΔE*94h, ΔE*00l, ΔE*00c, ΔE*00h, ΔE*94SPlの各パラメトリック値の変更有無に変更があるかを判定
			if (isModifiedParametric.Any(x => x.Value))
				return true;

			// いずれも変更がない場合
			return false;
		}

		/// <summary>
		///     補正板名の変更があるかどうかを判定
		/// </summary>
		/// <param name="isModifiedToleranceId">各白色校正板名の変更有無を格納した辞書型</param>
		/// <returns>
		///     <see langword="true"/> いずれかに変更がある場合
		///     <see langword="false"/> いずれも変更がない場合
		/// </returns>

		private bool IsModifiedToleranceId(IDictionary<string, bool> isModifiedToleranceId)
		{
			// 各白色校正板名の変更有無に変更があるかを判定
			if (isModifiedToleranceId.Any(x => x.Value))
				return true;

			// いずれも変更がない場合
			return false;
		}
	}
}
