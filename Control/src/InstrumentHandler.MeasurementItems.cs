/*
 * Reads, lists options for and writes the instrument's measurement and system settings through
 * theSdk, passing the connected instrument's COM port on each call. A setting usually has a Get
 * method that returns its value plus an isModified flag, sometimes a GetCapabilityOf method that
 * turns the instrument's allowed integer options into resource strings, and a Set method that
 * writes only when a modified flag is set. Every SDK ReturnMessage goes through one of the
 * ExecuteSdk wrappers, which route success, CANNOT_COMMAND, NOT_SUPPORTED and other codes to
 * callbacks; the default error callbacks throw SDKException with a get or set resource ID. When a
 * Get reports NOT_SUPPORTED, the item's resource ID is recorded, a default from defultSettingParam
 * is substituted and the value is flagged modified. The admin function enable map and the
 * measurement-angle bools in instSettingsData are shared state converted here to and from the
 * SDK's forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using DradeVio.Hathor.Libs.Infrastructure;

namespace Control {
	public partial class InstrumentHandler {
		#region Setting Function List
		/// <summary>
		/// 管理者設定に応じたFunctionIDのOnOff設定
		/// </summary>
		private void SetFunctionEnableSettings()
		{
			// Nothing in functionWorkerEnableList is changed or sent to the instrument unless
			// IsCheckedAdminModified reports true.
			if (!IsCheckedAdminModified())
			{
				// Returning here also skips SetFunctionEnable, so the instrument keeps its current
				// enable state.
				return;
			}

			// The keys are copied with ToList so the loop can assign into functionWorkerEnableList
			// while walking its key set; only values change, no key is added or removed. Keys with
			// no case below keep whatever value they already held.
			foreach (Dradevio.FunctionId id in functionWorkerEnableList.Keys.ToList())
			{
				switch (id)
				{
					// Each admin check state is turned into the SDK's on/off value by indexing
					// OnOffIDTable with that state.
					case Dradevio.FunctionId.MEAS_MODE:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminMeasMode];
						break;
					case Dradevio.FunctionId.SPECULAR_COMPONENT:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[this.InstSettingsData.IsCheckedAdminSpecComp];
						break;
					case Dradevio.FunctionId.UV:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminUV];
						break;
					// Three function IDs share the one auto-average admin flag, so automatic
					// average, manual average and the manual average save mode are enabled or
					// disabled together.
					case Dradevio.FunctionId.AUTO_AVERAGE:
					case Dradevio.FunctionId.MANUAL_AVERAGE:
					case Dradevio.FunctionId.MANUAL_AVERAGE_SAVE_MODE:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminAutoAveNum];
						break;
					case Dradevio.FunctionId.SMC:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminSMC];
						break;
					case Dradevio.FunctionId.OBSERVER_ILLUMINANT_1:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminObsIllmi1];
						break;
					case Dradevio.FunctionId.OBSERVER_ILLUMINANT_2:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminObsIllmi2];
						break;
					case Dradevio.FunctionId.COLOR_SPACE:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminColorSpace];
						break;
					case Dradevio.FunctionId.EQUATION:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminEquation];
						break;
					case Dradevio.FunctionId.DISPLAY_ITEMS:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminDisplayItems];
						break;
					case Dradevio.FunctionId.CUSTOM_ITEM:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminCustomItem];
						break;
					// Both tolerance IDs follow the single tolerance flag.
					case Dradevio.FunctionId.TOLERANCE:
					case Dradevio.FunctionId.TOLERANCE_DEFAULT:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminTolerance];
						break;
					case Dradevio.FunctionId.WARNING:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminWarning];
						break;
					case Dradevio.FunctionId.PARAMETRIC:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminParametric];
						break;
					case Dradevio.FunctionId.GROUP_NAME:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminGroupName];
						break;
					case Dradevio.FunctionId.USER_CAL:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminUserCal];
						break;
					case Dradevio.FunctionId.ZERO_CAL_SKIP:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminZeroCalSkip];
						break;
					case Dradevio.FunctionId.ANNUAL_CAL:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminAnualCal];
						break;
					case Dradevio.FunctionId.CAL_INTERVAL:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminCalInterval];
						break;
					case Dradevio.FunctionId.AUTO_PRINT:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminAutoPrint];
						break;
					case Dradevio.FunctionId.BEEP:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminBeep];
						break;
					case Dradevio.FunctionId.BRIGHTNESS:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminBrightness];
						break;
					case Dradevio.FunctionId.DISPLAY_DIRECTION:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminDisplayDir];
						break;
					// Date and date format share one flag and switch together.
					case Dradevio.FunctionId.DATE:
					case Dradevio.FunctionId.DATE_FORMAT:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminDate];
						break;
					case Dradevio.FunctionId.LANGUAGE:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminLanguage];
						break;
					case Dradevio.FunctionId.USER_TYPE:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminUserType];
						break;
					case Dradevio.FunctionId.AUTO_POWER_OFF:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminAutoPowerOff];
						break;
					case Dradevio.FunctionId.TARGET_PROTECT:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminTargetProtect];
						break;
					case Dradevio.FunctionId.TARGET_FILTER:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminTargetFilter];
						break;
					// Auto target and its level share one flag, in line with SetAutoTarget, which
					// writes both values in one call.
					case Dradevio.FunctionId.AUTO_TARGET:
					case Dradevio.FunctionId.AUTO_TARGET_LEVEL:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminAutoTarget];
						break;
					case Dradevio.FunctionId.OUTPUT_MINUS:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminOutputMinus];
						break;
					case Dradevio.FunctionId.WAKE_ON_MODE:
						functionWorkerEnableList[id] = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsCheckedAdminWakeOnMode];
						break;
				}
			}

			// Runs once after every key has been updated, and sends the whole map, untouched
			// entries included.
			SetFunctionEnable();
		}

		/// <summary>
		/// FunctionIDに対するOnOff一括設定
		/// </summary>
		private void SetFunctionEnable()
		{
			// The entire functionWorkerEnableList goes to the instrument in one call; any
			// non-success code makes ExecuteSdkSetApi throw SDKException, whose message is this
			// method's name through CallerMemberName.
			Dradevio.ReturnMessage errCode = theSdk.SetFunctionEnable(functionWorkerEnableList, connectedInstInfo.ComPort);
			// 例外処理
			ExecuteSdkSetApi(errCode);
		}

		/// <summary>
		/// 初回起動時追加設定項目取得メソッド
		/// </summary>
		/// <summary>
		/// タイプ機能のOn/Off設定取得
		/// </summary>
		private int GetUserType(out Dradevio.UserType userType, out bool isModified)
		{
			// Temporaries are used because out parameters can't be captured by the lambda below;
			// the SDK fills them by ref, the not-supported callback may overwrite them, and they
			// are copied out only after the wrapper returns.
			Dradevio.UserType tmpUserType = default;
			bool tmpIsModified = false;

			// SDK 戻り値
			Dradevio.ReturnMessage errCode = theSdk.GetUserType(ref tmpUserType,
												connectedInstInfo.ComPort);

			// 例外処理(コマンドがサポートされていないエラーの場合、
			// 機器のデフォルト値を変数に代入する)
			int returnErrCode = ExecuteSdkGetApi(errCode, whenNotSupported: () => 
			{
				// On NOT_SUPPORTED the resource ID is recorded, the device default is substituted
				// and the value is reported as modified. On CANNOT_COMMAND the SDK result is kept
				// with isModified false; any other failure throws before the copies below run.
				AddNotSupportItemList(item: "ID_STCONFIG_SYSTEM_USERTYPE");
				tmpUserType = defultSettingParam.GetUserTypeDefault();
				tmpIsModified = true;
				return;
			});

			// 返却用変数に取得値を代入
			userType = tmpUserType;
			isModified = tmpIsModified;

			// The raw SDK code is returned, so a caller can tell success apart from CANNOT_COMMAND
			// or NOT_SUPPORTED.
			return returnErrCode;
		}

		/// <summary>
		/// タイプ機能選択肢候補リスト取得
		/// </summary>
		private int GetCapabilityOfUserType(out List<string> cap)
		{
			// capMode stays null until the SDK fills it by ref; it is read only inside the success
			// callback.
			List<int> capMode = default;
			List<string> tmpCap = new List<string>();
			Dradevio.CapType capType = default;

			Dradevio.ReturnMessage errCode = theSdk.GetCapabilityOfUserType(ref capType,
															ref capMode,
															connectedInstInfo.ComPort);

			// On success each integer option is mapped through UserTypeResourceTable into tmpCap.
			// On CANNOT_COMMAND cap comes back as the empty list created above, not null. The
			// capability wrapper has no not-supported branch, so NOT_SUPPORTED throws SDKException
			// like any other failure.
			int returnErrCode = ExecuteSdkGetCapabilityApi(errCode, whenSuccess: () =>
			{
				ConvertParamIntToString(myIDConverter.UserTypeResourceTable,
										capMode,
										out tmpCap);
				return;
			});

			cap = tmpCap;

			return returnErrCode;
		}

		/// <summary>
		/// タイプ機能のOn/Off設定
		/// </summary>
		private void SetUserType()
		{
			// Writes only when the user type is flagged modified; the stored UserType is
			// translated into the SDK enum through UserTypeIDTable.
			if (this.InstSettingsData.Modifies.IsModifiedUserType)
			{
				Dradevio.ReturnMessage errCode = theSdk.SetUserType(this.IDResourceConverter.UserTypeIDTable[this.InstSettingsData.UserType],
													connectedInstInfo.ComPort);

				// 例外処理
				ExecuteSdkSetApi(errCode);
			}
		}

		/// <summary>
		/// Overload for Get calls that need handling only for NOT_SUPPORTED: success and
		/// CANNOT_COMMAND run empty callbacks, and any other failure throws SDKException with
		/// ID_ERROR_SETTING_GET. CallerMemberName fills errorMessage with the calling method's
		/// name, for example GetUv.
		/// </summary>
		private int ExecuteSdkGetApi(Dradevio.ReturnMessage returnMessage,
										System.Action whenNotSupported,
										[CallerMemberName]
										string errorMessage = "")
		{
			// whenNotSupported is passed without a name between named arguments, which C# accepts
			// because it sits in its declared position.
			return ExecuteSdkGetApi(returnMessage,
									whenSuccess: () => { },
									whenCannotCommand: () => { },
									whenNotSupported,
									whenError: retMes =>
									{
										// The lambda ignores retMes and throws with the captured
										// returnMessage, which is the same object passed to
										// whenError.
										throw new SDKException(errorMessage,
																"ID_ERROR_SETTING_GET",
																returnMessage);
									});
		}

		/// <summary>
		/// Like the overload above, but also runs a caller-supplied success callback; error
		/// handling is the same.
		/// </summary>
		private int ExecuteSdkGetApi(Dradevio.ReturnMessage returnMessage,
										System.Action whenSuccess,
										System.Action whenNotSupported,
										[CallerMemberName]
										string errorMessage = "")
		{
			return ExecuteSdkGetApi(returnMessage,
									whenSuccess,
									whenCannotCommand: () => { },
									whenNotSupported,
									whenError: retMes =>
									{
										throw new SDKException(errorMessage,
																"ID_ERROR_SETTING_GET",
																returnMessage);
									});
		}

		/// <summary>
		/// Central dispatcher for Get results: success is checked first through IsSucceeded,
		/// otherwise exactly one of the three failure callbacks runs. The raw errorCode is returned
		/// unchanged, but only if whenError did not throw.
		/// </summary>
		private int ExecuteSdkGetApi(Dradevio.ReturnMessage returnMessage,
										System.Action whenSuccess,
										System.Action whenCannotCommand,
										System.Action whenNotSupported,
										System.Action<Dradevio.ReturnMessage> whenError)
		{
			// The checks below read returnMessage.errorCode, so this assertion is there to catch a
			// null SDK result.
			HathorAssert.Assert2(returnMessage != null,
									"SDK Get Api ReturnMessage is null",
									nameof(ExecuteSdkGetApi));

			if (IsSucceeded(returnMessage.errorCode))
			{
				whenSuccess?.Invoke();
			}
			else
			{
				// Example: a code equal to NOT_SUPPORTED runs only whenNotSupported; a code that
				// is neither success, CANNOT_COMMAND nor NOT_SUPPORTED goes to whenError with the
				// whole message.
				switch (returnMessage.errorCode)
				{
					case (int)Dradevio.ErrorCode.CANNOT_COMMAND:
						whenCannotCommand?.Invoke();
						break;
					case (int)Dradevio.ErrorCode.NOT_SUPPORTED:
						whenNotSupported?.Invoke();
						break;
					default:
						whenError?.Invoke(returnMessage);
						break;
				}
			}

			return returnMessage.errorCode;
		}

		/// <summary>
		/// Capability overload: CANNOT_COMMAND is ignored and every other failure, NOT_SUPPORTED
		/// included, throws SDKException with ID_ERROR_SETTING_GET and the caller's name.
		/// </summary>
		private int ExecuteSdkGetCapabilityApi(Dradevio.ReturnMessage returnMessage,
												System.Action whenSuccess,
												[CallerMemberName]
												string errorMessage = "")
		{
			return ExecuteSdkGetCapabilityApi(returnMessage,
											  whenSuccess,
											  whenCannotCommand: () => { },
											  whenError: retMes =>
											  {
												  throw new SDKException(errorMessage,
																		"ID_ERROR_SETTING_GET",
																		returnMessage);
											  });
		}

		/// <summary>
		/// Unlike ExecuteSdkGetApi there is no separate NOT_SUPPORTED branch: anything that is
		/// neither success nor CANNOT_COMMAND goes to whenError.
		/// </summary>
		private int ExecuteSdkGetCapabilityApi(Dradevio.ReturnMessage returnMessage,
												System.Action whenSuccess,
												System.Action whenCannotCommand,
												System.Action<Dradevio.ReturnMessage> whenError)
		{
			HathorAssert.Assert2(returnMessage != null,
									"SDK GetCapability Api ReturnMessage is null",
									nameof(ExecuteSdkGetCapabilityApi));

			if (IsSucceeded(returnMessage.errorCode))
			{
				whenSuccess?.Invoke();
			}
			else if (returnMessage.errorCode == (int)Dradevio.ErrorCode.CANNOT_COMMAND)
			{
				whenCannotCommand?.Invoke();
			}
			else
			{
				whenError?.Invoke(returnMessage);
			}

			// As with the Get dispatcher, the code is returned only when whenError did not throw.
			return returnMessage.errorCode;
		}

		/// <summary>
		/// Any non-success code, CANNOT_COMMAND and NOT_SUPPORTED included, throws SDKException
		/// with ID_ERROR_SETTING_SET. errorMessage defaults to the caller's name, but several Set
		/// methods pass their own text instead.
		/// </summary>
		private int ExecuteSdkSetApi(Dradevio.ReturnMessage returnMessage,
										[CallerMemberName]
										string errorMessage = "")
		{
			HathorAssert.Assert2(returnMessage != null,
									"SDK Set Api ReturnMessage is null",
									nameof(ExecuteSdkSetApi));
			if (!IsSucceeded(returnMessage.errorCode))
			{
				throw new SDKException(errorMessage,
										"ID_ERROR_SETTING_SET",
										returnMessage);
			}

			// Reached only on success, so the value returned here is always a success code.
			return returnMessage.errorCode;
		}

		/// <summary>
		/// 測定モード取得
		/// </summary>
		private int GetMeasurementMode(out Dradevio.MeasCondMode mode, out bool isModified)
		{
			// Same pattern as GetUserType: the SDK fills tmpMode, and NOT_SUPPORTED swaps in the
			// measurement-mode default and sets the modified flag.
			Dradevio.MeasCondMode tmpMode = default;
			bool tmpIsModified = false;

			Dradevio.ReturnMessage errCode = theSdk.GetMeasurementMode(ref tmpMode,
													connectedInstInfo.ComPort);

			// 例外処理(コマンドがサポートされていないエラーの場合、
			// 機器のデフォルト値を変数に代入する)
			int returnErrCode = ExecuteSdkGetApi(errCode, whenNotSupported: () =>
			{
				AddNotSupportItemList(item: "ID_STCONFIG_MEASCOND_MEASMODE");
				tmpMode = defultSettingParam.GetMeasurementModeDefault();
				tmpIsModified = true;
				return;
			});

			// 返却用変数に取得値を代入
			mode = tmpMode;
			isModified = tmpIsModified;

			return returnErrCode;
		}

		/// <summary>
		/// 測定モード選択肢候補リスト取得
		/// </summary>
		private int GetCapabilityOfMeasMode(out List<string> cap)
		{
			List<int> capMode = default;
			List<string> tmpCap = new List<string>();
			Dradevio.CapType capType = default;

			Dradevio.ReturnMessage errCode = theSdk.GetCapabilityOfMeasMode(ref capType,
															ref capMode,
															connectedInstInfo.ComPort);

			int returnErrCode = ExecuteSdkGetCapabilityApi(errCode, whenSuccess: () =>
			{
				// Options are mapped through MeasCondModeResourceTable; on CANNOT_COMMAND the
				// caller gets an empty list.
				ConvertParamIntToString(myIDConverter.MeasCondModeResourceTable,
				capMode,
				out tmpCap);
				return;
			});

			cap = tmpCap;

			return returnErrCode;
		}

		/// <summary>
		/// 測定条件：測定モード
		/// </summary>
		private void SetMeasurementMode(Dradevio.MeasCondMode mode, bool isModified = true)
		{
			// isModified defaults to true, so a call with only the mode writes it; passing false,
			// for example the flag from GetMeasurementMode, skips the SDK call entirely.
			if (isModified)
			{
				Dradevio.ReturnMessage errCode = theSdk.SetMeasurementMode(mode,
														connectedInstInfo.ComPort);

				// 例外処理
				ExecuteSdkSetApi(errCode);
			}
		}

		/// <summary>
		/// 正反射光（光沢）成分値を含む/含まない取得
		/// </summary>
		private int GetSpecularComponent(out Dradevio.MeasCondScie measCondScie, out bool isModified)
		{
			// Specular component follows the same get pattern; the unsupported default comes from
			// GetSpecularComponentDefault and is flagged modified.
			Dradevio.MeasCondScie tmpMeasCondScie = default;
			bool tmpIsModified = false;

			Dradevio.ReturnMessage errCode = theSdk.GetSpecularComponent(ref tmpMeasCondScie,
														connectedInstInfo.ComPort);

			// 例外処理(コマンドがサポートされていないエラーの場合、
			// 機器のデフォルト値を変数に代入する)
			int returnErrCode = ExecuteSdkGetApi(errCode, whenNotSupported: () =>
			{
				AddNotSupportItemList(item: "ID_STCONFIG_MEASCOND_SC");
				tmpMeasCondScie = defultSettingParam.GetSpecularComponentDefault();
				tmpIsModified = true;
				return;
			});

			// 返却用変数に取得値を代入
			measCondScie = tmpMeasCondScie;
			isModified = tmpIsModified;

			return returnErrCode;
		}

		/// <summary>
		/// 正反射光（光沢）成分値を含む/含まない選択肢候補取得
		/// </summary>
		private int GetCapabilityOfSpecularComponent(out List<string> cap)
		{
			List<int> capMode = default;
			List<string> tmpCap = new List<string>();
			Dradevio.CapType capType = default;

			Dradevio.ReturnMessage errCode = theSdk.GetCapabilityOfSpecularComponent(ref capType,
																	ref capMode,
																	connectedInstInfo.ComPort);

			int returnErrCode = ExecuteSdkGetCapabilityApi(errCode, whenSuccess: () =>
			{
				// Allowed specular options are turned into resource strings through
				// MeasCondScieResourceTable; NOT_SUPPORTED throws rather than yielding an empty
				// list.
				ConvertParamIntToString(myIDConverter.MeasCondScieResourceTable,
										capMode,
										out tmpCap);
				return;
			});

			cap = tmpCap;

			return returnErrCode;
		}

		/// <summary>
		/// 正反射光（光沢）成分値を含む/含まない設定
		/// </summary>
		private void SetSpecularComponent(Dradevio.MeasCondScie scie, bool isModified = true)
		{

			// With isModified false nothing is sent and no exception can arise from this call.
			if (isModified)
			{
				Dradevio.ReturnMessage errCode = theSdk.SetSpecularComponent(scie,
															connectedInstInfo.ComPort);

				// 例外処理
				ExecuteSdkSetApi(errCode);
			}
		}

		/// <summary>
		/// UV光条件取得
		/// </summary>
		private int GetUv(out Dradevio.MeasCondUv uv, out bool isModified)
		{
			Dradevio.MeasCondUv tmpUv = default;
			bool tmpIsModified = false;

			Dradevio.ReturnMessage errCode = theSdk.GetUv(ref tmpUv,
										connectedInstInfo.ComPort);

			// 例外処理(コマンドがサポートされていないエラーの場合、
			// 機器のデフォルト値を変数に代入する)
			int returnErrCode = ExecuteSdkGetApi(errCode, whenNotSupported: () =>
			{
				// An unsupported UV read is logged under its resource ID and replaced with
				// GetUvDefault.
				AddNotSupportItemList(item: "ID_STCONFIG_MEASCOND_UV");
				tmpUv = defultSettingParam.GetUvDefault();
				tmpIsModified = true;
				return;
			});

			// 返却用変数に取得値を代入
			uv = tmpUv;
			isModified = tmpIsModified;

			return returnErrCode;
		}

		/// <summary>
		/// UV光条件選択肢候補取得
		/// </summary>
		private int GetCapabilityOfUv(out List<string> cap)
		{
			List<int> capMode = default;
			List<string> tmpCap = new List<string>();
			Dradevio.CapType capType = default;

			Dradevio.ReturnMessage errCode = theSdk.GetCapabilityOfUv(ref capType,
													ref capMode,
													connectedInstInfo.ComPort);

			int returnErrCode = ExecuteSdkGetCapabilityApi(errCode, whenSuccess: () =>
			{
				// UV options map through MeasCondUvResourceTable; the list stays empty unless the
				// SDK call succeeded.
				ConvertParamIntToString(myIDConverter.MeasCondUvResourceTable,
										capMode,
										out tmpCap);
				return;
			});

			cap = tmpCap;

			return returnErrCode;
		}

		/// <summary>
		/// UV光条件設定
		/// </summary>
		private void SetUv(Dradevio.MeasCondUv uv, bool isModified = true)
		{
			// The UV value is written as given; isModified defaults to true.
			if (isModified)
			{
				Dradevio.ReturnMessage errCode = theSdk.SetUv(uv,
											connectedInstInfo.ComPort);

				// 例外処理
				ExecuteSdkSetApi(errCode);
			}
		}

		/// <summary>
		/// 平均〇回取得
		/// </summary>
		private int GetAutoAverageTimes(out int autoAverageTimes, out bool isModified)
		{
			bool tmpIsModified = false;

			// The SDK returns the count through an inline out variable; it is an ordinary local,
			// so the not-supported lambda can overwrite it before it is copied to
			// autoAverageTimes.
			Dradevio.ReturnMessage errCode = theSdk.GetAutoAverageTimes(out int tmpAutoAverageTimes,
														connectedInstInfo.ComPort);

			// 例外処理(コマンドがサポートされていないエラーの場合、
			// 機器のデフォルト値を変数に代入する)
			int returnErrCode = ExecuteSdkGetApi(errCode, whenNotSupported: () =>
			{
				AddNotSupportItemList(item: "ID_STCONFIG_MEASCOND_MEASSETUP_AUTOAV");
				tmpAutoAverageTimes = defultSettingParam.GetAutoAverageTimesDefault();
				tmpIsModified = true;
				return;
			});

			// 返却用変数に取得値を代入
			autoAverageTimes = tmpAutoAverageTimes;
			isModified = tmpIsModified;

			return returnErrCode;
		}

		/// <summary>
		/// 平均〇回設定
		/// </summary>
		private void SetAutoAverageTimes()
		{
			// Writes instSettingsData.AutoAverageNum as stored, only when it is flagged modified;
			// no range check is made here.
			if (this.InstSettingsData.Modifies.IsModifiedAutoAverageNum)
			{
				Dradevio.ReturnMessage errCode = theSdk.SetAutoAverageTimes(instSettingsData.AutoAverageNum,
															connectedInstInfo.ComPort);

				// 例外処理
				ExecuteSdkSetApi(errCode);
			}
		}

		/// <summary>
		/// 手動平均回数取得
		/// </summary>
		private int GetManualAverageTimes(out int manualAverageTimes, out bool isModified)
		{
			bool tmpIsModified = false;

			// Manual average count follows the same pattern as the auto count, with its own
			// default and resource ID.
			Dradevio.ReturnMessage errCode = theSdk.GetManualAverageTimes(out int tmpManualAverageTimes,
														connectedInstInfo.ComPort);

			// 例外処理(コマンドがサポートされていないエラーの場合、
			// 機器のデフォルト値を変数に代入する)
			int returnErrCode = ExecuteSdkGetApi(errCode, whenNotSupported: () =>
			{
				AddNotSupportItemList(item: "ID_STCONFIG_MEASCOND_MEASSETUP_MANAV");
				tmpManualAverageTimes = defultSettingParam.GetManualAverageTimesDefault();
				tmpIsModified = true;
				return;
			});

			// 返却用変数に取得値を代入
			manualAverageTimes = tmpManualAverageTimes;
			isModified = tmpIsModified;

			return returnErrCode;
		}

		/// <summary>
		/// 手動平均回数設定
		/// </summary>
		private void SetManualAverageTimes(int times, bool isModified = true)
		{
			// The count is passed straight to the SDK; any range rule is left to the SDK call,
			// whose failure throws through ExecuteSdkSetApi.
			if (isModified)
			{
				Dradevio.ReturnMessage errCode = theSdk.SetManualAverageTimes(times,
															connectedInstInfo.ComPort);

				// 例外処理
				ExecuteSdkSetApi(errCode);
			}
		}

		/// <summary>
		/// 保存値取得
		/// </summary>
		private int GetManualAverageSaveMode(out Dradevio.SaveMode saveMode, out bool isModified)
		{
			Dradevio.SaveMode tmpSaveMode = default;
			bool tmpIsModified = false;

			// The save mode comes back by ref; an unsupported read substitutes
			// GetManualAverageSaveModeDefault.
			Dradevio.ReturnMessage errCode = theSdk.GetManualAverageSaveMode(ref tmpSaveMode,
															connectedInstInfo.ComPort);

			// 例外処理(コマンドがサポートされていないエラーの場合、
			// 機器のデフォルト値を変数に代入する)
			int returnErrCode = ExecuteSdkGetApi(errCode, whenNotSupported: () =>
			{
				AddNotSupportItemList(item: "ID_STCONFIG_MEASCOND_MEASSETUP_MANAVOP");
				tmpSaveMode = defultSettingParam.GetManualAverageSaveModeDefault();
				tmpIsModified = true;
				return;
			});

			// 返却用変数に取得値を代入
			saveMode = tmpSaveMode;
			isModified = tmpIsModified;

			return returnErrCode;
		}

		/// <summary>
		/// 保存値設定
		/// </summary>
		private void SetManualAverageSaveMode()
		{
			// The bool IsManualSave is translated into the SDK save mode through SaveModeIDTable
			// before writing.
			if (this.InstSettingsData.Modifies.IsModifiedIsManualSave)
			{
				Dradevio.ReturnMessage errCode = theSdk.SetManualAverageSaveMode(this.IDResourceConverter.SaveModeIDTable[instSettingsData.IsManualSave],
																connectedInstInfo.ComPort);

				// 例外処理
				ExecuteSdkSetApi(errCode);
			}
		}

		/// <summary>
		/// 測定角度取得
		/// </summary>
		private int GetMeasurementAngle(out Dradevio.MeasAngle measAngle, out bool isModified)
		{
			Dradevio.MeasAngle tmpMeasAngle = default;
			bool tmpIsModified = false;

			// The angle comes back as one flag value; ConvertMeasurementAngleForGet splits it into
			// the six bools.
			Dradevio.ReturnMessage errCode = theSdk.GetMeasurementAngle(ref tmpMeasAngle,
														connectedInstInfo.ComPort);

			// 例外処理(コマンドがサポートされていないエラーの場合、
			// 機器のデフォルト値を変数に代入する)
			int returnErrCode = ExecuteSdkGetApi(errCode, whenNotSupported: () =>
			{
				AddNotSupportItemList(item: "ID_STCONFIG_MEASCOND_MEASUREMENT_ANGLE");
				tmpMeasAngle = defultSettingParam.GetMeasurementAngleDefault();
				tmpIsModified = true;
				return;
			});

			// 返却用変数に取得値を代入
			measAngle = tmpMeasAngle;
			isModified = tmpIsModified;

			return returnErrCode;
		}

		/// <summary>
		/// 測定角度アイコンの表示/非表示設定
		/// </summary>
		private void SetMeasurementAngle()
		{
			// A change to any one of the six angle flags resends the whole mask, since the SDK
			// takes all angles in one value built from the current bools.
			if (this.InstSettingsData.Modifies.IsModifiedIsMeasurementAngleM15
				|| this.InstSettingsData.Modifies.IsModifiedIsMeasurementAngle15
				|| this.InstSettingsData.Modifies.IsModifiedIsMeasurementAngle25
				|| this.InstSettingsData.Modifies.IsModifiedIsMeasurementAngle45
				|| this.InstSettingsData.Modifies.IsModifiedIsMeasurementAngle75
				|| this.InstSettingsData.Modifies.IsModifiedIsMeasurementAngle110)
			{
				// The fixed message text replaces the caller-name default in any SDKException
				// thrown here.
				Dradevio.ReturnMessage errCode = theSdk.SetMeasurementAngle(ConvertMeasurementAngleForSet(),
															connectedInstInfo.ComPort);

				// 例外処理
				ExecuteSdkSetApi(errCode,
									"Set measurement angle Error");
			}
		}

		/// <summary>
		/// フラグで取得される測定角度をbool型に変換
		/// </summary>
		private void ConvertMeasurementAngleForGet(Dradevio.MeasAngle angle, bool isModified)
		{
			//——————介在角：-15°——————//
			if ((angle & Dradevio.MeasAngle.MEAS_ANGLE_15_M) == Dradevio.MeasAngle.MEAS_ANGLE_15_M)
			{
				// Each bit is tested on its own: for example angle = MEAS_ANGLE_15 | MEAS_ANGLE_45
				// sets IsMeasurementAngle15 and IsMeasurementAngle45 true and the other four
				// false.
				instSettingsData.IsMeasurementAngleM15 = true;
			}
			else
			{
				instSettingsData.IsMeasurementAngleM15 = false;
			}
			// The same isModified is written to all six modified flags, so an unsupported read
			// marks every angle modified and the next SetMeasurementAngle resends the mask.
			instSettingsData.Modifies.IsModifiedIsMeasurementAngleM15 = isModified;

			//——————介在角：15°——————//
			if ((angle & Dradevio.MeasAngle.MEAS_ANGLE_15) == Dradevio.MeasAngle.MEAS_ANGLE_15)
			{
				instSettingsData.IsMeasurementAngle15 = true;
			}
			else
			{
				instSettingsData.IsMeasurementAngle15 = false;
			}
			instSettingsData.Modifies.IsModifiedIsMeasurementAngle15 = isModified;

			//——————介在角：25°——————//
			if ((angle & Dradevio.MeasAngle.MEAS_ANGLE_25) == Dradevio.MeasAngle.MEAS_ANGLE_25)
			{
				instSettingsData.IsMeasurementAngle25 = true;
			}
			else
			{
				instSettingsData.IsMeasurementAngle25 = false;
			}
			instSettingsData.Modifies.IsModifiedIsMeasurementAngle25 = isModified;

			//——————介在角：45°——————//
			if ((angle & Dradevio.MeasAngle.MEAS_ANGLE_45) == Dradevio.MeasAngle.MEAS_ANGLE_45)
			{
				instSettingsData.IsMeasurementAngle45 = true;
			}
			else
			{
				instSettingsData.IsMeasurementAngle45 = false;
			}
			instSettingsData.Modifies.IsModifiedIsMeasurementAngle45 = isModified;

			//——————介在角：75°——————//
			if ((angle & Dradevio.MeasAngle.MEAS_ANGLE_75) == Dradevio.MeasAngle.MEAS_ANGLE_75)
			{
				instSettingsData.IsMeasurementAngle75 = true;
			}
			else
			{
				instSettingsData.IsMeasurementAngle75 = false;
			}
			instSettingsData.Modifies.IsModifiedIsMeasurementAngle75 = isModified;

			//——————介在角：110°——————//
			if ((angle & Dradevio.MeasAngle.MEAS_ANGLE_110) == Dradevio.MeasAngle.MEAS_ANGLE_110)
			{
				instSettingsData.IsMeasurementAngle110 = true;
			}
			else
			{
				instSettingsData.IsMeasurementAngle110 = false;
			}
			instSettingsData.Modifies.IsModifiedIsMeasurementAngle110 = isModified;
		}

		/// <summary>
		/// bool型変数から測定角度フラグに変換
		/// </summary>
		private Dradevio.MeasAngle ConvertMeasurementAngleForSet()
		{
			// Starts with no bits, so if every bool is false the SDK receives 0. With only the 15°
			// and 45° bools set the result is MEAS_ANGLE_15 | MEAS_ANGLE_45, the same mask
			// ConvertMeasurementAngleForGet would split back; bits other than these six are not
			// carried over.
			Dradevio.MeasAngle tmpMeasAngle = 0;

			if (instSettingsData.IsMeasurementAngleM15)
			{
				tmpMeasAngle |= Dradevio.MeasAngle.MEAS_ANGLE_15_M;
			}

			if (instSettingsData.IsMeasurementAngle15)
			{
				tmpMeasAngle |= Dradevio.MeasAngle.MEAS_ANGLE_15;
			}

			if (instSettingsData.IsMeasurementAngle25)
			{
				tmpMeasAngle |= Dradevio.MeasAngle.MEAS_ANGLE_25;
			}

			if (instSettingsData.IsMeasurementAngle45)
			{
				tmpMeasAngle |= Dradevio.MeasAngle.MEAS_ANGLE_45;
			}

			if (instSettingsData.IsMeasurementAngle75)
			{
				tmpMeasAngle |= Dradevio.MeasAngle.MEAS_ANGLE_75;
			}

			if (instSettingsData.IsMeasurementAngle110)
			{
				tmpMeasAngle |= Dradevio.MeasAngle.MEAS_ANGLE_110;
			}

			return tmpMeasAngle;
		}

		/// <summary>
		/// 傾き検知取得
		/// </summary>
		private int GetTiltDetection(out Dradevio.OnOff isTiltDetection, out bool isModified)
		{
			Dradevio.OnOff tmpIsTiltDetection = default;
			bool tmpIsModified = false;

			// Tilt detection is read as the SDK on/off value; the default replaces it when
			// unsupported.
			Dradevio.ReturnMessage errCode = theSdk.GetTiltDetection(ref tmpIsTiltDetection,
													connectedInstInfo.ComPort);

			// 例外処理(コマンドがサポートされていないエラーの場合、
			// 機器のデフォルト値を変数に代入する)
			int returnErrCode = ExecuteSdkGetApi(errCode, whenNotSupported: () =>
			{
				AddNotSupportItemList(item: "ID_STCONFIG_MEASCOND_TILT_DETECTION");
				tmpIsTiltDetection = defultSettingParam.GetTiltDetectionDefault();
				tmpIsModified = true;
				return;
			});

			// 返却用変数に取得値を代入
			isTiltDetection = tmpIsTiltDetection;
			isModified = tmpIsModified;

			return returnErrCode;
		}

		/// <summary>
		/// 傾き検知設定
		/// </summary>
		private void SetTiltDetection()
		{
			if (this.InstSettingsData.Modifies.IsModifiedIsTiltDetection)
			{
				// The bool IsTiltDetection is translated into the SDK on/off value through
				// OnOffIDTable.
				Dradevio.ReturnMessage errCode = theSdk.SetTiltDetection(this.IDResourceConverter.OnOffIDTable[instSettingsData.IsTiltDetection],
														connectedInstInfo.ComPort);

				// 例外処理
				ExecuteSdkSetApi(errCode,
									"Set tilt detection Error");
			}
		}

		/// <summary>
		/// オートターゲット取得
		/// </summary>
		private int GetAutoTarget(out Dradevio.OnOff isAutoTargetOn, out float autoTargetThreshold, out bool isModified)
		{
			Dradevio.OnOff tmpIsAutoTargetOn = default;
			float tmpAutoTargetThreshold = default;
			bool tmpIsModified = false;

			// Auto target returns two values from one SDK call; on NOT_SUPPORTED both the on/off
			// state and the threshold are replaced with their defaults and flagged modified
			// together.
			Dradevio.ReturnMessage errCode = theSdk.GetAutoTarget(ref tmpIsAutoTargetOn,
												ref tmpAutoTargetThreshold,
												connectedInstInfo.ComPort);

			// 例外処理(コマンドがサポートされていないエラーの場合、
			// 機器のデフォルト値を変数に代入する)
			int returnErrCode = ExecuteSdkGetApi(errCode, whenNotSupported: () =>
			{
				AddNotSupportItemList(item: "ID_STCONFIG_MEASCOND_AUTO_TARGET");
				tmpIsAutoTargetOn = defultSettingParam.GetAutoTargetDefault();
				tmpAutoTargetThreshold = defultSettingParam.GetAutoTargetLevelDefault();
				tmpIsModified = true;
				return;
			});

			// 返却用変数に取得値を代入
			isAutoTargetOn = tmpIsAutoTargetOn;
			autoTargetThreshold = tmpAutoTargetThreshold;
			isModified = tmpIsModified;

			return returnErrCode;
		}

		/// <summary>
		/// オートターゲット設定
		/// </summary>
		private void SetAutoTarget()
		{
			// The on/off state and the threshold are sent together, so a change to either one
			// rewrites both with their current stored values.
			if (this.InstSettingsData.Modifies.IsModifiedIsAutoTargetOn
				|| this.InstSettingsData.Modifies.IsModifiedAutoTargetThreshold)
			{
				Dradevio.ReturnMessage errCode = theSdk.SetAutoTarget(this.IDResourceConverter.OnOffIDTable[instSettingsData.IsAutoTargetOn],
													this.InstSettingsData.AutoTargetThreshold,
													connectedInstInfo.ComPort);

				// 例外処理
				ExecuteSdkSetApi(errCode,
									"Set AutoTargetOn or AutoTargetThreshold Error");
			}
		}

		/// <summary>
		/// 出力値のマイナス値表示取得
		/// </summary>
		private int GetOutputMinus(out Dradevio.OnOff isOutputMinusOn, out bool isModified)
		{
			Dradevio.OnOff tmpIsOutputMinusOn = default;
			bool tmpIsModified = false;

			// Minus-value output is read as on/off; an unsupported read records its resource ID
			// and uses the default.
			Dradevio.ReturnMessage errCode = theSdk.GetOutputMinus(ref tmpIsOutputMinusOn,
												connectedInstInfo.ComPort);

			// 例外処理(コマンドがサポートされていないエラーの場合、
			// 機器のデフォルト値を変数に代入する)
			int returnErrCode = ExecuteSdkGetApi(errCode, whenNotSupported: () =>
			{
				AddNotSupportItemList(item: "ID_STCONFIG_MEASCOND_OUTPUT_MINUS");
				tmpIsOutputMinusOn = defultSettingParam.GetOutputMinusDefault();
				tmpIsModified = true;
				return;
			});

			// 返却用変数に取得値を代入
			isOutputMinusOn = tmpIsOutputMinusOn;
			isModified = tmpIsModified;

			return returnErrCode;
		}

		/// <summary>
		/// 出力値のマイナス値を表示するかどうか設定
		/// </summary>
		private void SetOutputMinus()
		{
			if (this.InstSettingsData.Modifies.IsModifiedIsOutputMinusOn)
			{
				// The stored bool is translated through OnOffIDTable before writing.
				Dradevio.ReturnMessage errCode = theSdk.SetOutputMinus(this.IDResourceConverter.OnOffIDTable[instSettingsData.IsOutputMinusOn],
														connectedInstInfo.ComPort);

				// 例外処理
				ExecuteSdkSetApi(errCode,
									"Set OutputMinusOn Error");
			}
		}

		/// <summary>
		/// 表示タイプ取得
		/// </summary>
		private int GetDisplayType(out Dradevio.DisplayType displayType, out bool isModified)
		{
			Dradevio.DisplayType tmpDisplayType = default;
			bool tmpIsModified = false;

			// Display type follows the same get pattern: SDK value on success, default plus
			// modified flag on NOT_SUPPORTED, default enum value on CANNOT_COMMAND.
			Dradevio.ReturnMessage errCode = theSdk.GetDisplayType(ref tmpDisplayType,
												connectedInstInfo.ComPort);

			// 例外処理(コマンドがサポートされていないエラーの場合、
			// 機器のデフォルト値を変数に代入する)
			int returnErrCode = ExecuteSdkGetApi(errCode, whenNotSupported: () =>
			{
				AddNotSupportItemList(item: "ID_STCONFIG_MEASCOND_DISPLAY_TYPE");
				tmpDisplayType = defultSettingParam.GetDisplayTypeDefault();
				tmpIsModified = true;
				return;
			});

			// 返却用変数に取得値を代入
			displayType = tmpDisplayType;
			isModified = tmpIsModified;

			return returnErrCode;
		}
		#endregion
	}
}
