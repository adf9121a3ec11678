/*
 * Reads default tolerance tables, parametric colour-difference coefficients and admin function
 * on/off flags from the connected instrument through theSdk, and sends measurement conditions to
 * it before a measurement. The read paths reuse one DataForm and change its DataType, and
 * sometimes its IrradiationDirection, between SDK calls, so each query sees whatever the previous
 * step left in it. Results are stored in instSettingsData or InstSettingsData along with per-value
 * modified flags. Parametric support is recorded by adding FUNCID_DATA_PARAMETRIC to
 * capabilityofSettingFunctionHashSet. Which path runs depends on connectedInstInfo.InstName, on
 * the capability set, or on the firmware version.
 */
using System;
using System.Collections.Generic;
using Dradevio;
using System.Linq;

namespace Control
{
    public partial class InstrumentHandler
    {
        /// <summary>
        /// Fills the six DP-named tolerance tables for both ObsIllmi1 (index 0) and ObsIllmi2
        /// (index 1) from the instrument, then derives the L-named tables from them, and returns
        /// data with those tables filled. countUpAction, when not null, runs twice per data type,
        /// so a full run advances it 12 times. Afterwards dataForm holds DataType DATATYPE_DP11 and
        /// IRDIR_spin_D65.
        /// </summary>
        private InstSettingsData GetDefaultToleranceSettingsM6_V1_0(DataForm dataForm, InstSettingsData data, Action countUpAction)
        {
            // The direction is set once here and never changed, so all six queries below use
            // IRDIR_spin_D65 and only DataType differs between them.
            dataForm.DataType = DataType.DATATYPE_DIF;
            dataForm.IrradiationDirection = IrradiationDirection.IRDIR_spin_D65;

            //パラメータを指定
            GetDefaultToleranceSettingsM6(dataForm,
                data.ObsIllmi1DefaultToleranceDPM15, data.Modifies.IsModifiedObsIllmi1DefaultToleranceDPM15,
                data.ObsIllmi2DefaultToleranceDPM15, data.Modifies.IsModifiedObsIllmi2DefaultToleranceDPM15, countUpAction);
            // DataType is switched only after the previous pair of tables has been filled.
            // dataForm is passed as it stands at each call, so moving this assignment above the
            // previous call would query the wrong type for those tables.
            dataForm.DataType = DataType.DATATYPE_DP15;

            GetDefaultToleranceSettingsM6(dataForm,
                data.ObsIllmi1DefaultToleranceDP15, data.Modifies.IsModifiedObsIllmi1DefaultToleranceDP15,
                data.ObsIllmi2DefaultToleranceDP15, data.Modifies.IsModifiedObsIllmi2DefaultToleranceDP15, countUpAction);
            dataForm.DataType = DataType.DATATYPE_DP25;

            GetDefaultToleranceSettingsM6(dataForm,
                data.ObsIllmi1DefaultToleranceDP25, data.Modifies.IsModifiedObsIllmi1DefaultToleranceDP25,
                data.ObsIllmi2DefaultToleranceDP25, data.Modifies.IsModifiedObsIllmi2DefaultToleranceDP25, countUpAction);
            dataForm.DataType = DataType.DATATYPE_DP45;

            GetDefaultToleranceSettingsM6(dataForm,
                data.ObsIllmi1DefaultToleranceDP45, data.Modifies.IsModifiedObsIllmi1DefaultToleranceDP45,
                data.ObsIllmi2DefaultToleranceDP45, data.Modifies.IsModifiedObsIllmi2DefaultToleranceDP45, countUpAction);
            dataForm.DataType = DataType.DATATYPE_DP75;

            GetDefaultToleranceSettingsM6(dataForm,
                data.ObsIllmi1DefaultToleranceDP75, data.Modifies.IsModifiedObsIllmi1DefaultToleranceDP75,
                data.ObsIllmi2DefaultToleranceDP75, data.Modifies.IsModifiedObsIllmi2DefaultToleranceDP75, countUpAction);
            // DATATYPE_DP11 is the query type whose results go into the fields named DP110.
            dataForm.DataType = DataType.DATATYPE_DP11;

            GetDefaultToleranceSettingsM6(dataForm,
                data.ObsIllmi1DefaultToleranceDP110, data.Modifies.IsModifiedObsIllmi1DefaultToleranceDP110,
                data.ObsIllmi2DefaultToleranceDP110, data.Modifies.IsModifiedObsIllmi2DefaultToleranceDP110, countUpAction);

            // Must run after all six calls above, because it takes the DPM15 to DP110 tables just
            // filled as its sources. It writes the LM15 to L110 tables and their modified flags
            // for both ObsIllmi sets.
            GetDefaultToleranceDataM6_V1_0(data);

            return data;
        }

        /// <summary>
        /// Obs照明情報、データタイプを取得して許容値を取得する
        /// </summary>
        /// <param name="dataForm">許容差取得で使用する、Obs照明情報、データタイプ</param>
        /// <param name="toleranceTable1">照明1の本体許容値が格納されるコレクション</param>
        /// <param name="isModified1">照明1の本体修正が格納されるコレクション</param>
        /// <param name="toleranceTable2">照明2の本体許容値が格納されるコレクション</param>
        /// <param name="isModified2">照明2の本体修正が格納されるコレクション</param>
        private void GetDefaultToleranceSettingsM6(DataForm dataForm, List<ToleranceTable> toleranceTable1, IDictionary<string, bool> isModified1, List<ToleranceTable> toleranceTable2, IDictionary<string, bool> isModified2, Action countUpAction)
        {
            //照明１
            ToleranceData operation;
            // Index 0 is the 照明1 side. GetDefaultToleranceM6 fills operation for the DataType
            // currently in dataForm, and the result is then converted into toleranceTable1 and the
            // isModified1 flags.
            GetDefaultToleranceM6(dataForm, 0, out operation);
            ConvertDefaultToleranceDataForGet(operation, toleranceTable1, isModified1);

            // countUpAction is optional: when it is null, only the progress call is skipped and
            // the fetch still happens. It is invoked once after each of the two SDK reads.
            if (countUpAction != null)
            {
                countUpAction();
            }

            //照明２
            ToleranceData operation2;
            // Same steps as above with index 1, writing into the second table and flag dictionary.
            // The two indexes never share an output collection.
            GetDefaultToleranceM6(dataForm, 1, out operation2);
            ConvertDefaultToleranceDataForGet(operation2, toleranceTable2, isModified2);

            if (countUpAction != null)
            {
                countUpAction();
            }
        }

        /// <summary>
        /// 許容差情報を取得する
        /// </summary>
        private void GetDefaultToleranceDataM6_V1_0(InstSettingsData data)
        {
            // Each call pairs one DP-named source with the L-named target of the same ObsIllmi
            // set: DPM15 to LM15, DP15 to L15, and so on up to DP110 to L110. This gives twelve
            // conversions in all.
            ConvertDefaultToleranceDataForGetM6_V1_0(data.ObsIllmi1DefaultToleranceDPM15,
                data.ObsIllmi1DefaultToleranceLM15, data.Modifies.IsModifiedObsIllmi1DefaultToleranceLM15);
            ConvertDefaultToleranceDataForGetM6_V1_0(data.ObsIllmi1DefaultToleranceDP15,
                data.ObsIllmi1DefaultToleranceL15, data.Modifies.IsModifiedObsIllmi1DefaultToleranceL15);
            ConvertDefaultToleranceDataForGetM6_V1_0(data.ObsIllmi1DefaultToleranceDP25,
                data.ObsIllmi1DefaultToleranceL25, data.Modifies.IsModifiedObsIllmi1DefaultToleranceL25);
            ConvertDefaultToleranceDataForGetM6_V1_0(data.ObsIllmi1DefaultToleranceDP45,
                data.ObsIllmi1DefaultToleranceL45, data.Modifies.IsModifiedObsIllmi1DefaultToleranceL45);
            ConvertDefaultToleranceDataForGetM6_V1_0(data.ObsIllmi1DefaultToleranceDP75,
                data.ObsIllmi1DefaultToleranceL75, data.Modifies.IsModifiedObsIllmi1DefaultToleranceL75);
            ConvertDefaultToleranceDataForGetM6_V1_0(data.ObsIllmi1DefaultToleranceDP110,
                data.ObsIllmi1DefaultToleranceL110, data.Modifies.IsModifiedObsIllmi1DefaultToleranceL110);
            // The same six pairings are repeated for the ObsIllmi2 tables.
            ConvertDefaultToleranceDataForGetM6_V1_0(data.ObsIllmi2DefaultToleranceDPM15,
                data.ObsIllmi2DefaultToleranceLM15, data.Modifies.IsModifiedObsIllmi2DefaultToleranceLM15);
            ConvertDefaultToleranceDataForGetM6_V1_0(data.ObsIllmi2DefaultToleranceDP15,
                data.ObsIllmi2DefaultToleranceL15, data.Modifies.IsModifiedObsIllmi2DefaultToleranceL15);
            ConvertDefaultToleranceDataForGetM6_V1_0(data.ObsIllmi2DefaultToleranceDP25,
                data.ObsIllmi2DefaultToleranceL25, data.Modifies.IsModifiedObsIllmi2DefaultToleranceL25);
            ConvertDefaultToleranceDataForGetM6_V1_0(data.ObsIllmi2DefaultToleranceDP45,
                data.ObsIllmi2DefaultToleranceL45, data.Modifies.IsModifiedObsIllmi2DefaultToleranceL45);
            ConvertDefaultToleranceDataForGetM6_V1_0(data.ObsIllmi2DefaultToleranceDP75,
                data.ObsIllmi2DefaultToleranceL75, data.Modifies.IsModifiedObsIllmi2DefaultToleranceL75);
            ConvertDefaultToleranceDataForGetM6_V1_0(data.ObsIllmi2DefaultToleranceDP110,
                data.ObsIllmi2DefaultToleranceL110, data.Modifies.IsModifiedObsIllmi2DefaultToleranceL110);
        }

        /// <summary>
        /// Reads the instrument's currently selected tolerance ids and stores them in
        /// DefaultToreranceId with its modified flags.
        /// </summary>
        private void GetDefautlSelectedTolerance()
        {
            // Starts empty and is passed by ref, so the SDK call can fill or replace it before
            // ConvertDefaultToleranceIdForGet reads it.
            var toleranceIds = new List<ToleranceId>();
            // theSdk.GetSelectedTolerance is evaluated as an argument, so the SDK call runs before
            // ExecuteSdkGetCapabilityApi does. The wrapper receives the call's result, a no-op
            // lambda and the method name string.
            ExecuteSdkGetCapabilityApi(
                theSdk.GetSelectedTolerance(ref toleranceIds, connectedInstInfo.ComPort),
                () =>
                {
                },
                "GetDefautlSelectedTolerance");

            // Runs whenever the wrapper returns normally. toleranceIds is whatever the SDK left in
            // it and may still be empty.
            ConvertDefaultToleranceIdForGet(
                toleranceIds,
                this.InstSettingsData.DefaultToreranceId,
                this.InstSettingsData.Modifies.IsModifiedDefaultToreranceId);
        }

        /// <summary>
        /// パラメトリック係数の取得を行う
        /// </summary>
        private void GetDefaultParametricSettings()
        {
            // One new DataForm is handed to whichever helper runs. Each helper sets DataType and
            // IrradiationDirection itself before its first query.
            DataForm dataForm = new DataForm();
            // An exact, case-sensitive comparison with the connected instrument's name. Only that
            // name uses the per-data-type coefficient sets. Every other name goes to the SCI/SCE
            // path or the single-set path.
            if (connectedInstInfo.InstName == "CM-M6")
            {
                GetDefaultParametricM6(dataForm);
            }
            else
            {
                // The presence of FUNCID_COND_SCIE in the capability set decides between the
                // separate SCI/SCE fields and the plain Parametric fields. That id must therefore
                // already be in the set when this method runs.
                if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_COND_SCIE))
                {
                    GetDefaultParametricSCIE(dataForm);
                }
                else
                {
                    GetDefaultParametric(dataForm);
                }
            }
        }

        /// <summary>
        /// パラメトリック設定のSCIE対応のみの処理
        /// </summary>
        private void GetDefaultParametricSCIE(DataForm dataForm)
        {
            //SCIの初期値取得
            dataForm.DataType = DataType.DATATYPE_SCI;
            // IRDIR_NA is set once here and still applies to the SCE query further down, which
            // changes only DataType.
            dataForm.IrradiationDirection = IrradiationDirection.IRDIR_NA;
            ParametricCoef dummyParamSci;

            bool dummySciIsModify;

            // Support is judged from the SCI query alone. When IsSupported rejects the result,
            // nothing is written, FUNCID_DATA_PARAMETRIC is not added, and all SCI and SCE fields
            // keep their previous values.
            if (IsSupported(GetParametricCoef(dataForm, out dummyParamSci, out dummySciIsModify)))
            {
                // Adding the id records the parametric function as available for any later check
                // against capabilityofSettingFunctionHashSet.
                capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_DATA_PARAMETRIC);

                // These reads need at least two CMC entries (l at [0], c at [1]) and at least
                // three entries each in DeltaE00 and DeltaE94 (l, c, h at [0], [1], [2]).
                instSettingsData.SCIParametricCMCl = dummyParamSci.CMC[0];
                instSettingsData.SCIParametricCMCc = dummyParamSci.CMC[1];
                instSettingsData.SCIParametricE00l = dummyParamSci.DeltaE00[0];
                instSettingsData.SCIParametricE00c = dummyParamSci.DeltaE00[1];
                instSettingsData.SCIParametricE00h = dummyParamSci.DeltaE00[2];
                instSettingsData.SCIParametricE94l = dummyParamSci.DeltaE94[0];
                instSettingsData.SCIParametricE94c = dummyParamSci.DeltaE94[1];
                instSettingsData.SCIParametricE94h = dummyParamSci.DeltaE94[2];
                // DeltaE94SP may be empty, and then the three SP fields keep their previous
                // values. A non-empty list is read at [0] to [2], so it must then hold at least
                // three entries.
                if (dummyParamSci.DeltaE94SP.Count != 0)
                {
                    //SP対応器が繋がっている場合のみSPの情報を取得し、UIに表示する
                    instSettingsData.SCIParametricE94SPl = dummyParamSci.DeltaE94SP[0];
                    instSettingsData.SCIParametricE94SPc = dummyParamSci.DeltaE94SP[1];
                    instSettingsData.SCIParametricE94SPh = dummyParamSci.DeltaE94SP[2];
                }

                // The single modified flag from the query is copied to all eleven SCI modified
                // fields. This includes the three SP flags, even when DeltaE94SP was empty and no
                // SP value was written.
                instSettingsData.Modifies.IsModifiedSCIParametricCMCl = dummySciIsModify;
                instSettingsData.Modifies.IsModifiedSCIParametricCMCc = dummySciIsModify;
                instSettingsData.Modifies.IsModifiedSCIParametricE00l = dummySciIsModify;
                instSettingsData.Modifies.IsModifiedSCIParametricE00c = dummySciIsModify;
                instSettingsData.Modifies.IsModifiedSCIParametricE00h = dummySciIsModify;
                instSettingsData.Modifies.IsModifiedSCIParametricE94l = dummySciIsModify;
                instSettingsData.Modifies.IsModifiedSCIParametricE94c = dummySciIsModify;
                instSettingsData.Modifies.IsModifiedSCIParametricE94h = dummySciIsModify;
                instSettingsData.Modifies.IsModifiedSCIParametricE94SPl = dummySciIsModify;
                instSettingsData.Modifies.IsModifiedSCIParametricE94SPc = dummySciIsModify;
                instSettingsData.Modifies.IsModifiedSCIParametricE94SPh = dummySciIsModify;

                //SCEの初期値取得
                dataForm.DataType = DataType.DATATYPE_SCE;
                ParametricCoef dummyParamSce;

                bool dummySceIsModify;

                // This query runs only inside the SCI-supported branch. Its coefficients are
                // copied with the same index layout and the same SP rule as the SCI block above.
                GetParametricCoef(dataForm, out dummyParamSce, out dummySceIsModify);
                instSettingsData.SCEParametricCMCl = dummyParamSce.CMC[0];
                instSettingsData.SCEParametricCMCc = dummyParamSce.CMC[1];
                instSettingsData.SCEParametricE00l = dummyParamSce.DeltaE00[0];
                instSettingsData.SCEParametricE00c = dummyParamSce.DeltaE00[1];
                instSettingsData.SCEParametricE00h = dummyParamSce.DeltaE00[2];
                instSettingsData.SCEParametricE94l = dummyParamSce.DeltaE94[0];
                instSettingsData.SCEParametricE94c = dummyParamSce.DeltaE94[1];
                instSettingsData.SCEParametricE94h = dummyParamSce.DeltaE94[2];
                if (dummyParamSce.DeltaE94SP.Count != 0)
                {
                    //SP対応器が繋がっている場合のみSPの情報を取得し、UIに表示する
                    instSettingsData.SCEParametricE94SPl = dummyParamSce.DeltaE94SP[0];
                    instSettingsData.SCEParametricE94SPc = dummyParamSce.DeltaE94SP[1];
                    instSettingsData.SCEParametricE94SPh = dummyParamSce.DeltaE94SP[2];
                }

                // As with SCI, the one SCE modified flag is applied to every SCE field, the SP
                // ones included.
                instSettingsData.Modifies.IsModifiedSCEParametricCMCl = dummySceIsModify;
                instSettingsData.Modifies.IsModifiedSCEParametricCMCc = dummySceIsModify;
                instSettingsData.Modifies.IsModifiedSCEParametricE00l = dummySceIsModify;
                instSettingsData.Modifies.IsModifiedSCEParametricE00c = dummySceIsModify;
                instSettingsData.Modifies.IsModifiedSCEParametricE00h = dummySceIsModify;
                instSettingsData.Modifies.IsModifiedSCEParametricE94l = dummySceIsModify;
                instSettingsData.Modifies.IsModifiedSCEParametricE94c = dummySceIsModify;
                instSettingsData.Modifies.IsModifiedSCEParametricE94h = dummySceIsModify;
                instSettingsData.Modifies.IsModifiedSCEParametricE94SPl = dummySceIsModify;
                instSettingsData.Modifies.IsModifiedSCEParametricE94SPc = dummySceIsModify;
                instSettingsData.Modifies.IsModifiedSCEParametricE94SPh = dummySceIsModify;
            }
        }

        /// <summary>
        /// パラメトリック設定のSCIE非対応のみの処理
        /// </summary>
        private void GetDefaultParametric(DataForm dataForm)
        {
            // This path queries with DATATYPE_UNDEFINED and IRDIR_NA and stores into the plain
            // Parametric fields rather than the SCI or SCE ones.
            dataForm.DataType = DataType.DATATYPE_UNDEFINED;
            dataForm.IrradiationDirection = IrradiationDirection.IRDIR_NA;
            ParametricCoef dummyParam;

            bool dummyIsModify;

            // Same pattern as the SCIE path: nothing is written and no capability id is added
            // unless IsSupported accepts the result.
            if (IsSupported(GetParametricCoef(dataForm, out dummyParam, out dummyIsModify)))
            {
                capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_DATA_PARAMETRIC);

                instSettingsData.ParametricCMCl = dummyParam.CMC[0];
                instSettingsData.ParametricCMCc = dummyParam.CMC[1];
                instSettingsData.ParametricE00l = dummyParam.DeltaE00[0];
                instSettingsData.ParametricE00c = dummyParam.DeltaE00[1];
                instSettingsData.ParametricE00h = dummyParam.DeltaE00[2];
                instSettingsData.ParametricE94l = dummyParam.DeltaE94[0];
                instSettingsData.ParametricE94c = dummyParam.DeltaE94[1];
                instSettingsData.ParametricE94h = dummyParam.DeltaE94[2];
                // SP values are written only when the list is non-empty, but the three SP modified
                // flags below are set either way.
                if (dummyParam.DeltaE94SP.Count != 0)
                {
                    //SP対応器が繋がっている場合のみSPの情報を取得し、UIに表示する
                    instSettingsData.ParametricE94SPl = dummyParam.DeltaE94SP[0];
                    instSettingsData.ParametricE94SPc = dummyParam.DeltaE94SP[1];
                    instSettingsData.ParametricE94SPh = dummyParam.DeltaE94SP[2];
                }

                // All eleven flags take the same value. For example, a true from the query marks
                // every Parametric field as modified, SP fields included.
                instSettingsData.Modifies.IsModifiedParametricCMCl = dummyIsModify;
                instSettingsData.Modifies.IsModifiedParametricCMCc = dummyIsModify;
                instSettingsData.Modifies.IsModifiedParametricE00l = dummyIsModify;
                instSettingsData.Modifies.IsModifiedParametricE00c = dummyIsModify;
                instSettingsData.Modifies.IsModifiedParametricE00h = dummyIsModify;
                instSettingsData.Modifies.IsModifiedParametricE94l = dummyIsModify;
                instSettingsData.Modifies.IsModifiedParametricE94c = dummyIsModify;
                instSettingsData.Modifies.IsModifiedParametricE94h = dummyIsModify;
                instSettingsData.Modifies.IsModifiedParametricE94SPl = dummyIsModify;
                instSettingsData.Modifies.IsModifiedParametricE94SPc = dummyIsModify;
                instSettingsData.Modifies.IsModifiedParametricE94SPh = dummyIsModify;
            }
        }

        /// <summary>
        /// CM-M6パラメトリック設定情報を取得する
        /// </summary>
        private void GetDefaultParametricM6(DataForm dataForm)
        {
            // The DIF query with IRDIR_spin_D65 is the probe: its support result gates all six
            // reads. The direction stays fixed while DataType steps through DP15 to DP11.
            dataForm.DataType = DataType.DATATYPE_DIF;
            dataForm.IrradiationDirection = IrradiationDirection.IRDIR_spin_D65;
            ParametricCoef DummyParametricCoefDPM15;

            bool dummyIsModifyDPM15;
            if (IsSupported(GetParametricCoef(dataForm, out DummyParametricCoefDPM15, out dummyIsModifyDPM15)))
            {
                capabilityofSettingFunctionHashSet.Add(FunctionID.FUNCID_DATA_PARAMETRIC);

                // ConvertParametricDataForGet writes into the per-type container and modified-flag
                // collection given as its last two arguments. The DIF result goes to the DPM15
                // pair.
                ConvertParametricDataForGet(DummyParametricCoefDPM15, dummyIsModifyDPM15, this.InstSettingsData.ParametricDPM15, this.InstSettingsData.Modifies.IsModifiedParametricDPM15);
                // DataType is switched only after the DIF result has been converted. Only that
                // first query's result goes through IsSupported; the five later ones go straight
                // to conversion.
                dataForm.DataType = DataType.DATATYPE_DP15;

                ParametricCoef DummyParametricCoefDP15;
                bool dummyIsModifyDP15;
                GetParametricCoef(dataForm, out DummyParametricCoefDP15, out dummyIsModifyDP15);
                ConvertParametricDataForGet(DummyParametricCoefDP15, dummyIsModifyDP15, this.InstSettingsData.ParametricDP15, this.InstSettingsData.Modifies.IsModifiedParametricDP15);
                dataForm.DataType = DataType.DATATYPE_DP25;

                ParametricCoef DummyParametricCoefDP25;
                bool dummyIsModifyDP25;
                GetParametricCoef(dataForm, out DummyParametricCoefDP25, out dummyIsModifyDP25);
                ConvertParametricDataForGet(DummyParametricCoefDP25, dummyIsModifyDP25, this.InstSettingsData.ParametricDP25, this.InstSettingsData.Modifies.IsModifiedParametricDP25);
                dataForm.DataType = DataType.DATATYPE_DP45;

                ParametricCoef DummyParametricCoefDP45;
                bool dummyIsModifyDP45;
                GetParametricCoef(dataForm, out DummyParametricCoefDP45, out dummyIsModifyDP45);
                ConvertParametricDataForGet(DummyParametricCoefDP45, dummyIsModifyDP45, this.InstSettingsData.ParametricDP45, this.InstSettingsData.Modifies.IsModifiedParametricDP45);
                dataForm.DataType = DataType.DATATYPE_DP75;

                ParametricCoef DummyParametricCoefDP75;
                bool dummyIsModifyDP75;
                GetParametricCoef(dataForm, out DummyParametricCoefDP75, out dummyIsModifyDP75);
                ConvertParametricDataForGet(DummyParametricCoefDP75, dummyIsModifyDP75, this.InstSettingsData.ParametricDP75, this.InstSettingsData.Modifies.IsModifiedParametricDP75);
                // Results of the DATATYPE_DP11 query are stored in the DP110 container and flags.
                dataForm.DataType = DataType.DATATYPE_DP11;

                ParametricCoef DummyParametricCoefDP110;
                bool dummyIsModifyDP110;
                GetParametricCoef(dataForm, out DummyParametricCoefDP110, out dummyIsModifyDP110);
                ConvertParametricDataForGet(DummyParametricCoefDP110, dummyIsModifyDP110, this.InstSettingsData.ParametricDP110, this.InstSettingsData.Modifies.IsModifiedParametricDP110);
            }
        }

        /// <summary>
        /// COM経由で機器の機能Onoff状態を取得する
        /// </summary>
        private Dictionary<FunctionId, OnOff> GetFunctionEnable()
        {
            // A new dictionary on every call, passed by ref so the SDK can fill it for the
            // connected COM port.
            Dictionary<FunctionId, OnOff> onoffualityList = new Dictionary<FunctionId, OnOff>();
            // The result is kept in the ret member, not in a local, so it stays visible to the
            // rest of the class after this method returns.
            ret = theSdk.GetFunctionEnable(ref onoffualityList, connectedInstInfo.ComPort);

            // On success, the admin function-enable feature is marked as available and the filled
            // map is returned.
            if (IsSucceeded(ret.errorCode))
            {
                instSettingsData.IsEnableAdminFunctionEnable = true;
                return onoffualityList;
            }

            // An unsupported error does not raise an exception here. The feature is marked
            // unavailable and the dictionary is returned as the SDK left it, which may be empty.
            if (ret.errorCode == (int)ErrorID.ERR_UNSUPPORTED)
            {
                instSettingsData.IsEnableAdminFunctionEnable = false;
                return onoffualityList;
            }

            // Any other error code ends the method with SDKException carrying ret.
            // IsEnableAdminFunctionEnable keeps whatever value it had before.
            throw new SDKException("Get function enable Error", ret);
        }

        /// <summary>
        /// 機能Onoff情報を取得する
        /// </summary>
        private void GetFunctionEnableSettings()
        {
            // Walks the keys already in functionWorkerEnableList. Only ids present there are
            // written, so IsCheckedAdmin fields for absent ids keep their prior values. Ids that
            // match no branch are passed over.
            foreach (var onoffQuality in functionWorkerEnableList.Keys)
            {
                // 測定モード
                if (onoffQuality == FunctionId.FUNCID_ENABLE_INSTMODE)
                {
                    // Every branch has this shape: read the OnOff stored for the key, map it
                    // through IDResourceConverter.OnOffResourceTable, and assign the result to the
                    // matching IsCheckedAdmin field.
                    instSettingsData.IsCheckedAdminMeasMode = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 測定成分
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_SCI)
                {
                    instSettingsData.IsCheckedAdminSpecComp = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // UVレベル
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_UVLEVEL)
                {
                    instSettingsData.IsCheckedAdminUV = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 自動平均値回数
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_AVERAGE)
                {
                    instSettingsData.IsCheckedAdminAutoAveNum = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 手動平均値回数
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_AVERAGE2)
                {
                    instSettingsData.IsCheckedAdminManAveNum = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 手動保存モード
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_AUTOSAVE)
                {
                    // FUNCID_ENABLE_AUTOSAVE writes IsCheckedAdminIsManualSave directly with the
                    // mapped value of that id.
                    instSettingsData.IsCheckedAdminIsManualSave = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // SMC（光源補正）モード
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_SMC)
                {
                    instSettingsData.IsCheckedAdminSMC = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 照明1
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_OBSILLMI1)
                {
                    instSettingsData.IsCheckedAdminObsIllmi1 = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 照明2
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_OBSILLMI2)
                {
                    instSettingsData.IsCheckedAdminObsIllmi2 = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 色空間
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_COLORSPACE)
                {
                    instSettingsData.IsCheckedAdminColorSpace = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 色差
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_COLORDIFF)
                {
                    instSettingsData.IsCheckedAdminEquation = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 表示項目
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_DISPLAYITEMS)
                {
                    instSettingsData.IsCheckedAdminDisplayItems = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 組み合わせデータ
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_CUSTOMITEM)
                {
                    instSettingsData.IsCheckedAdminCustomItem = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 許容差モード
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_TOLERANCE)
                {
                    instSettingsData.IsCheckedAdminTolerance = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 警告モード
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_WARNING)
                {
                    instSettingsData.IsCheckedAdminWarning = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // パラメトリック設定
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_PARAMETRIC)
                {
                    instSettingsData.IsCheckedAdminParametric = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // GroupName
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_GROUPNAME)
                {
                    instSettingsData.IsCheckedAdminGroupName = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // ユーザ補正
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_USERCAL)
                {
                    instSettingsData.IsCheckedAdminUserCal = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // ゼロ校正スキップ
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_ZEROCAL)
                {
                    instSettingsData.IsCheckedAdminZeroCalSkip = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 年次校正
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_CALINTERVAL)
                {
                    instSettingsData.IsCheckedAdminAnualCal = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 校正間隔
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_CALSTAT)
                {
                    instSettingsData.IsCheckedAdminCalInterval = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 自動印刷
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_AUTOPRINT)
                {
                    instSettingsData.IsCheckedAdminAutoPrint = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // ブザー音
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_BEEP)
                {
                    instSettingsData.IsCheckedAdminBeep = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 画面の明るさ
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_BRIGHTNESS)
                {
                    instSettingsData.IsCheckedAdminBrightness = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 表示の向き
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_DISPLAYDIR)
                {
                    instSettingsData.IsCheckedAdminDisplayDir = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 日付
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_DATE)
                {
                    instSettingsData.IsCheckedAdminDate = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 日付フォーマット
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_DATEFORMAT)
                {
                    instSettingsData.IsCheckedAdminDateFormat = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // Language
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_LANGUAGE)
                {
                    instSettingsData.IsCheckedAdminLanguage = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // User Type
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_USERTYPE)
                {
                    instSettingsData.IsCheckedAdminUserType = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // オートパワーオフ
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_AUTOPOWOFF)
                {
                    instSettingsData.IsCheckedAdminAutoPowerOff = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // ターゲットプロテクト
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_TARGET_PROTECT)
                {
                    instSettingsData.IsCheckedAdminTargetProtect = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                //ターゲットフィルター
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_TARGET_FILTER)
                {
                    instSettingsData.IsCheckedAdminTargetFilter = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                //自動ターゲット
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_AUTO_TARGET_DETECTION)
                {
                    instSettingsData.IsCheckedAdminAutoTarget = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // Out-of-Gamut
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_OUTPUTMINUS)
                {
                    instSettingsData.IsCheckedAdminOutputMinus = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
                // 起動モード
                else if (onoffQuality == FunctionId.FUNCID_ENABLE_WAKEONMODE)
                {
                    // This is the last branch. There is no final else, so any other FunctionId in
                    // the list leaves instSettingsData unchanged.
                    instSettingsData.IsCheckedAdminWakeOnMode = IDResourceConverter.OnOffResourceTable[functionWorkerEnableList[onoffQuality]];
                }
            }
        }

        /// <summary>
        /// グループ関連情報を設定する
        /// </summary>
        private void SetGroupSettings()
        {
            //group name設定
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_GROUP))
                SetAllGroupName();
            //target filter設定
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_TARGET_FILTER))
                SetTargetFilter();
        }

        /// <summary>
        /// 測定前に設定を行う
        /// </summary>
        private void SetMesConditionForOrder()
        {
            // Dispatches on the exact instrument name. Five names share the generic sequence, two
            // names each have their own method, and any other name sends no conditions at all.
            if (connectedInstInfo.InstName == "CM-26dG" ||
                connectedInstInfo.InstName == "CM-26d" ||
                connectedInstInfo.InstName == "CM-25d" ||
                connectedInstInfo.InstName == "CM-17d" ||
                connectedInstInfo.InstName == "CM-16d"
                )
            {
                // The generic sequence sends fixed values first and then the stored settings.
                SetMesConditionDetailsForOrder();
            }
            else if (connectedInstInfo.InstName == "CM-23d")
            {
                // This sequence is the generic one without UV and SMC. It sends fixed SCI, one
                // manual average, INSTMODE_M1 and MEASMODE_1, then the stored specular component,
                // manual average count and measurement mode, in that order.
                SetMesConditionDetailsForOrder23d();
            }
            else if (connectedInstInfo.InstName == "CM-25cG")
            {
                // This model gets only the instrument-mode call, and only when its parsed firmware
                // version compares at or above 1.20.0000. For example, a version equal to that
                // string gives CompareTo 0 and the mode is set, while a lower version sends
                // nothing.
                SetMesConditionDetailsForOrder25cG();
            }
        }

        /// <summary>
        /// 25cG以外の、測定前設定を行う
        /// </summary>
        private void SetMesConditionDetailsForOrder()
        {
            //測定成分
            SetSpecularComponent(MeasCondScie.MEASCOND_SCIE_SCI, true);
            // UV is sent only for the two names checked here. The other three names in the generic
            // group skip both UV calls.
            if (connectedInstInfo.InstName == "CM-26dG" || connectedInstInfo.InstName == "CM-26d")
            {
                //UV制御
                SetUv(MeasCondUv.MEASCOND_UV100, true);
            }
            //手動平均回数
            SetManualAverageTimes(1, true);
            //SMC(光源補正)モード
            MeasCondSMC dummySMCCondition = new MeasCondSMC();
            // Baseline SMC condition: disabled, with times and threshold copied from
            // instSettingsData.
            dummySMCCondition.enable = OnOff.OFF;
            dummySMCCondition.times = instSettingsData.SMCNum;
            dummySMCCondition.threshold = instSettingsData.SMCThreshold;
            SetSMCCondition(dummySMCCondition, true);
            //測定モード
            SetInstrumentMode(InstrumentMode.INSTMODE_M1);
            //自動平均回数(平均回数制御)
            SetMeasurementMode(MeasCondMode.MEASMODE_1, true);
            //測定成分
            SetSpecularComponent(IDResourceConverter.MeasCondScieIDTable[instSettingsData.SpecComp], true);
            // From here the stored settings are sent in the same order as the fixed pass above, so
            // each fixed value is replaced by the stored one. The instrument mode is set only in
            // the fixed pass and stays INSTMODE_M1.
            if (connectedInstInfo.InstName == "CM-26dG" || connectedInstInfo.InstName == "CM-26d")
            {
                //UV制御
                SetUv(IDResourceConverter.MeasCondUvIDTable[instSettingsData.UV], true);
            }
            //手動平均回数
            SetManualAverageTimes(instSettingsData.ManualAverageNum, true);
            //SMC(光源補正)モード
            dummySMCCondition = new MeasCondSMC();
            // enable now comes from IsSMCMode through OnOffIDTable. times and threshold are the
            // same stored values used in the baseline pass.
            dummySMCCondition.enable = IDResourceConverter.OnOffIDTable[instSettingsData.IsSMCMode];
            dummySMCCondition.times = instSettingsData.SMCNum;
            dummySMCCondition.threshold = instSettingsData.SMCThreshold;
            // In both passes SMC is sent before the measurement mode, and the measurement mode is
            // the last call in the method.
            SetSMCCondition(dummySMCCondition, true);
            //自動平均回数(平均回数制御)
            SetMeasurementMode(IDResourceConverter.MeasCondModeIDTable[instSettingsData.MeasMode], true);
        }

        /// <summary>
        /// CM-23d対応の、測定前設定を行う
        /// </summary>
        private void SetMesConditionDetailsForOrder23d()
        {
            //測定成分
            SetSpecularComponent(MeasCondScie.MEASCOND_SCIE_SCI, true);
            //手動平均回数
            SetManualAverageTimes(1, true);
            //測定モード
            SetInstrumentMode(InstrumentMode.INSTMODE_M1);
            //自動平均回数(平均回数制御)
            SetMeasurementMode(MeasCondMode.MEASMODE_1, true);
            //測定成分
            SetSpecularComponent(IDResourceConverter.MeasCondScieIDTable[instSettingsData.SpecComp], true);
            //手動平均回数
            SetManualAverageTimes(instSettingsData.ManualAverageNum, true);
            //自動平均回数(平均回数制御)
            SetMeasurementMode(IDResourceConverter.MeasCondModeIDTable[instSettingsData.MeasMode], true);
        }

        /// <summary>
        /// CM-25cG対応の、測定前設定を行う
        /// </summary>
        private void SetMesConditionDetailsForOrder25cG()
        {
            // CM-25cG  ファームウェアバージョン 1.20以上
            if(FirmwareVersion.Parse(connectedInstInfo.Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) >= 0)
            {
                //測定モード
                SetInstrumentMode(InstrumentMode.INSTMODE_M1);
            }
        }
    }
}
