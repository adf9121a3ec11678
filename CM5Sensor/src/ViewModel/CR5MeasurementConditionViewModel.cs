/*
 * Builds the editable CR5 measurement-condition form over one CR5MeasurementCondition. The
 * constructor wraps the condition's mode, measurement area, specular component,
 * transmittance-index flag and text panels in applicable properties. It then wires the mode combo
 * so each mode change rebuilds the area and specular choices, recomputes the geometry text and
 * toggles whether the transmittance-index flag may be edited. The same condition instance is held
 * for the object's lifetime: GetMeasurementCondition writes the edited values back into it and
 * returns it, and SetMeasurementCondition pushes another CR5 condition's values into the view. The
 * selectable modes depend on whether opacity and haze are in use and on the grouping type; when
 * they are not in use, the held condition's mode is rewritten to a base counterpart during
 * construction.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5.ViewModel
{
    /// <summary>
    /// CR5 測定条件用のビューモデルです。
    /// </summary>
    public class CR5MeasurementConditionViewModel : ApplicableBase, IMeasurementConditionControlViewModel
    {
        #region Constructor

        /// <summary>
        /// CR5 測定条件用のビューモデルのインスタンスを初期化します。
        /// </summary>
        /// <param name="measurementCondition">CM5 で測定に用いる条件。</param>
        /// <param name="isTarget">
        /// true : 測定対象条件の設定画面用のインスタンスを取得。
        /// false: 標準または基準条件の設定画面用のインスタンスを取得。
        /// </param>
        /// <param name="isUseOpacityAndHaze">不透明度及びヘイズを使用している場合はtrue, 使用していない場合はfalse.</param>
        /// <param name="type">グループ分け用の設定。</param>
        public CR5MeasurementConditionViewModel(CR5MeasurementCondition measurementCondition, bool isTarget, bool isUseOpacityAndHaze = true, GroupTraitType type = default(GroupTraitType))
        {
            // A null condition fails here, before any property is built; the helpers below all
            // read this field rather than a constructor argument.
            _measurementCondition = measurementCondition ?? throw new ArgumentNullException();

            // Must be stored before CreatePropertyList runs, because CreateMeasCondModeList reads
            // _type to decide which mode items the combo offers.
            _type = type;
            MessageWindowRequest = new HathorInteractionRequest<Libs.Infrastructure.Request.MessageWindowRequest>();

            // Builds and registers the properties. The mode combo must exist before the
            // subscription below, and the transmittance-index property must exist before the next
            // line reads it.
            CreatePropertyList(_measurementCondition, isUseOpacityAndHaze, isTarget);

            // Captures the flag as loaded from the condition before the handler's first run, which
            // may force it to false for a non-transmittance mode; this copy is what gets restored
            // when a later mode makes the flag editable.
            _isGetTransmittanceIndexBackup = IsGetTransmittanceIndex.Value;

            // From here on, every change of the mode combo rebuilds the dependent properties
            // through the handler.
            MeasCondMode.PropertyChanged += MeasCondMode_PropertyChanged;
            // Runs the handler once by hand so the area and specular lists, the geometry text and
            // the flag's editability match the initial mode. The handler never reads its
            // arguments, so any event data works.
            MeasCondMode_PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
        }

        #endregion

        #region Public Properties

        /// <summary>メッセージウィンドウ表示のためのリクエスト。</summary>
        public Libs.Infrastructure.HathorInteractionRequest<Libs.Infrastructure.Request.MessageWindowRequest> MessageWindowRequest { get; set; }

        #region MeasCondMode

        /// <summary>
        /// Mode selection that drives the rest of the form. Its item list is fixed at construction
        /// by CreateMeasCondModeList, and each change runs MeasCondMode_PropertyChanged.
        /// </summary>
        [HathorCategory("", "IDS_SENSORS_PLUGIN_CR5_MEASUREMENT_SETTINGS_MEASCOND_MODE")]
        public Libs.Infrastructure.ApplicableHathorComboBoxProperty<CM5Const.CM5MeasCondModeEnum> MeasCondMode { get; private set; }

        #endregion

        #region IsGetTransmittanceIndex

        /// <summary>
        /// Editable only while the mode is TRANSMITTANCE, TRANSMITTANCE_LIQUID, HAZE or
        /// HAZE_LIQUID. In other modes SetIsGetTransmittanceIndex holds it at false and keeps the
        /// user's last value aside.
        /// </summary>
        [HathorBooleanDisplayString("IDS_SENSORS_PLUGIN_CM5_TRANSMITTANCE_INDEX_ENABLE", "IDS_SENSORS_PLUGIN_CM5_TRANSMITTANCE_INDEX_DISABLE")]
        [HathorCategory("", "IDS_SENSORS_PLUGIN_CM5_TRANSMITTANCE_INDEX")]
        public Libs.Infrastructure.ApplicableProperty<bool> IsGetTransmittanceIndex { get; private set; }

        #endregion

        #region MeasurementArea

        /// <summary>
        /// Its Items collection is cleared and refilled on each mode change, so the offered areas
        /// and the selection follow the current mode rather than the list built at construction.
        /// </summary>
        [HathorCategory("", "IDS_SENSORS_PLUGIN_CR5_MEASUREMENT_SETTINGS_MEASUREMENT_AREA")]
        public Libs.Infrastructure.ApplicableHathorComboBoxProperty<CM5Const.CM5MeasurementAreaEnum> MeasurementArea { get; private set; }

        #endregion

        #region SpecularComponent

        /// <summary>
        /// Holds one item after each handled mode change. Both specular items defined in this class
        /// carry the SCE value and differ only in display text, so SCE is what gets written back
        /// for every handled mode.
        /// </summary>
        [HathorCategory("", "IDS_SENSORS_PLUGIN_CR5_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT")]
        public Libs.Infrastructure.ApplicableHathorComboBoxProperty<CM5Const.CM5SpecularComponentEnum> SpecularComponent { get; private set; }

        #endregion

        #region UvCondition

        /// <summary>
        /// Fixed text from one resource string; no code in this class changes it afterwards.
        /// </summary>
        [HathorCategory("", "IDS_SENSORS_PLUGIN_CR5_UV_CONDITION")]
        public Libs.Infrastructure.ApplicableProperty<HathorBindableTextPanel> UvCondition { get; private set; }

        #endregion

        #region Observer

        /// <summary>
        /// Created only when the view is not for the target condition; for a target view it stays
        /// null, and nothing in this class reads it.
        /// </summary>
        [HathorCategory("", "IDS_SENSORS_PLUGIN_CM5_OBSERVER")]
        public Libs.Infrastructure.ApplicableProperty<HathorBindableTextPanel> Observer { get; private set; }

        #endregion

        #region Illuminant

        /// <summary>
        /// Same rule as Observer: built from the condition's illuminant only for non-target views,
        /// null otherwise.
        /// </summary>
        [HathorCategory("", "IDS_SENSORS_PLUGIN_CM5_ILLUMINANT")]
        public Libs.Infrastructure.ApplicableProperty<HathorBindableTextPanel> Illuminant { get; private set; }

        #endregion

        #region Geometry

        /// <summary>
        /// Text derived by SetGeometry from mode and specular component, both at construction and
        /// on each mode change; it is never read from the condition directly.
        /// </summary>
        [HathorCategory("", "IDS_SENSORS_PLUGIN_CM5_GEOMETRY")]
        public Libs.Infrastructure.ApplicableProperty<HathorBindableTextPanel> Geometry { get; private set; }

        #endregion

        #endregion

        #region Private Event Event Handler

        /// <summary>
        /// MeasCondMode プロパティの値が変更された時点で発生するイベントに対するイベントハンドラです。
        /// </summary>
        /// <param name="sender">送信元。</param>
        /// <param name="e">イベントデータ。</param>
        private void MeasCondMode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Returns before any list is cleared, so a null mode leaves the area, specular,
            // geometry and flag states exactly as they were.
            if (MeasCondMode.Value == null)
            {
                // MeasCondModeがnullになるのはどういう時か分からないが、nullだった場合は何もしない。
                return;
            }

            // Remembered before Items.Clear so the user's area can be carried over when the new
            // list still offers it; null when nothing was selected.
            var prevMeasArea = MeasurementArea.Value?.Value;

            // Each mode family below refills the list from the shared static items, so the same
            // item instances are reused across rebuilds.
            MeasurementArea.Items.Clear();
            switch (MeasCondMode.Value.Value)
            {
                // Reflectance and opacity offer all three areas. The previous choice is kept if it
                // is found; otherwise FirstOrDefault yields null and no area is selected.
                case CM5Const.CM5MeasCondModeEnum.REFLECTANCE:
                case CM5Const.CM5MeasCondModeEnum.OPACITY:
                    MeasurementArea.Items.Add(_measurementAreaLav);
                    MeasurementArea.Items.Add(_measurementAreaMav);
                    MeasurementArea.Items.Add(_measurementAreaSav);
                    MeasurementArea.Value = MeasurementArea.Items.FirstOrDefault(i => i.Value == prevMeasArea);
                    MeasurementArea.Editable = true;
                    break;
                // Transmittance and haze modes offer only the haze item and lock the combo. That
                // item carries the LAV value, so LAV is what GetMeasurementCondition writes back
                // for these modes.
                case CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE:
                case CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID:
                case CM5Const.CM5MeasCondModeEnum.HAZE:
                case CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID:
                    MeasurementArea.Items.Add(_measurementAreaHaze);
                    MeasurementArea.Value = _measurementAreaHaze;
                    MeasurementArea.Editable = false;
                    break;
                // Plate modes drop MAV, and a missing previous area falls back to SAV instead of
                // null. For example, switching from REFLECTANCE with MAV to REFLECTANCE_PLATE
                // finds no MAV item and selects SAV, while a previous LAV stays LAV.
                case CM5Const.CM5MeasCondModeEnum.REFLECTANCE_PLATE:
                case CM5Const.CM5MeasCondModeEnum.OPACITY_PLATE:
                    MeasurementArea.Items.Add(_measurementAreaLav);
                    MeasurementArea.Items.Add(_measurementAreaSav);
                    MeasurementArea.Value = MeasurementArea.Items.Any(i => i.Value == prevMeasArea)
                        ? MeasurementArea.Items.Single(i => i.Value == prevMeasArea)
                        : _measurementAreaSav;
                    MeasurementArea.Editable = true;
                    break;
                // Any mode not listed above gets the same three-area treatment as reflectance,
                // including keeping or clearing the previous choice.
                default:
                    MeasurementArea.Items.Add(_measurementAreaLav);
                    MeasurementArea.Items.Add(_measurementAreaMav);
                    MeasurementArea.Items.Add(_measurementAreaSav);
                    MeasurementArea.Value = MeasurementArea.Items.FirstOrDefault(i => i.Value == prevMeasArea);
                    MeasurementArea.Editable = true;
                    break;
            }
            
            // The specular list is rebuilt the same way, with one locked item. For a mode matched
            // by neither group the list is left empty and the current value is not reassigned.
            SpecularComponent.Items.Clear();
            switch (MeasCondMode.Value.Value)
            {
                case CM5Const.CM5MeasCondModeEnum.REFLECTANCE:
                case CM5Const.CM5MeasCondModeEnum.REFLECTANCE_PLATE:
                case CM5Const.CM5MeasCondModeEnum.OPACITY:
                case CM5Const.CM5MeasCondModeEnum.OPACITY_PLATE:
                    SpecularComponent.Items.Add(_specularComponentSce);
                    SpecularComponent.Value = _specularComponentSce;
                    SpecularComponent.Editable = false;
                    break;
                case CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE:
                case CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID:
                case CM5Const.CM5MeasCondModeEnum.HAZE:
                case CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID:
                    // The haze item shows a different label but carries SCE too, so the stored
                    // specular component does not change between reflectance and transmittance
                    // modes.
                    SpecularComponent.Items.Add(_specularComponentHaze);
                    SpecularComponent.Value = _specularComponentHaze;
                    SpecularComponent.Editable = false;
                    break;
            }

            // SetGeometry picks the geometry from the condMode and spec arguments.
            SetGeometry(MeasCondMode.Value.Value, SpecularComponent.Value.Value);

            // Updates whether the transmittance-index flag may be edited. It acts only when
            // editability actually changes, so moving within the transmittance and haze group
            // keeps the user's value.
            SetIsGetTransmittanceIndex(MeasCondMode.Value.Value);
        }

        #endregion

        #region Public Methodss

        /// <summary>
        /// 編集中のデータを、CR5 に設定する用のインスタンスとして取得します。
        /// </summary>
        /// <returns>
        /// 編集中のデータを表現する、CR5 に設定する用の条件。
        /// </returns>
        public IMeasurementCondition GetMeasurementCondition()
        {
            // Copies the current selections into the condition instance received at construction
            // and returns that same object, mutated, rather than a new one. Each of the three
            // combos must have a selected item here.
            _measurementCondition.MeasurementArea = MeasurementArea.Value.Value;
            _measurementCondition.MeasCondMode = MeasCondMode.Value.Value;
            _measurementCondition.SpecularComponent = SpecularComponent.Value.Value;
            _measurementCondition.IsGetTransmittanceIndex = IsGetTransmittanceIndex.Value;

            return _measurementCondition;
        }

        /// <summary>
        /// 与えた条件をビューに反映します。
        /// </summary>
        /// <param name="condition">ビューに反映する条件。</param>
        public void SetMeasurementCondition(IMeasurementCondition condition)
        {
            // A condition of any other type throws InvalidCastException;
            // CanApplyMeasurementCondition performs the same type test without throwing, so
            // callers can check first.
            var cr5Condition = condition as CR5MeasurementCondition;
            if (cr5Condition == null)
            {
                throw new InvalidCastException("Given condition is not CR5 MeasurementCondition.");
            }

            // The mode is applied before area and specular component so that, when this change
            // raises the mode's PropertyChanged, the handler has already rebuilt their item lists
            // for the new mode by the time their values are chosen.
            MeasCondMode.ChangeValue(cr5Condition.MeasCondMode);
            MeasurementArea.ChangeValue(cr5Condition.MeasurementArea);
            SpecularComponent.ChangeValue(cr5Condition.SpecularComponent);
            IsGetTransmittanceIndex.Value = cr5Condition.IsGetTransmittanceIndex;
        }

        /// <summary>
        /// ビューモデルが非表示になっているときの処理を実行します。
        /// </summary>
        public override void Suspend()
        {
        }

        #endregion

        #region Private Members

        /// <summary>CM-5 で現在設定されている状態を表す測定条件。</summary>
        private CR5MeasurementCondition _measurementCondition;

        /// <summary>グループ分け用の設定。</summary>
        private readonly GroupTraitType _type;

        /// <summary>測定モード反射で使う定数。</summary>
        private static readonly HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum> _measurementTypeReflectance =
                    new HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum>(CM5Const.CM5MeasCondModeEnum.REFLECTANCE,
                                                                         TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CR5_MEASCOND_MODE_REFLECTANCE"));

        /// <summary>測定モード透過率で使う定数。</summary>
        private static readonly HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum> _measurementTypeTransmittance =
                    new HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum>(CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE,
                                                                         TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CR5_MEASCOND_MODE_TRANSMITTANCE"));

        /// <summary>測定モード反射 + プレート補正で使う定数。</summary>
        private static readonly HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum> _measurementTypeReflectancePlate =
            new HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum>(CM5Const.CM5MeasCondModeEnum.REFLECTANCE_PLATE,
                                                                 TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CR5_MEASCOND_MODE_REFLECTANCE_PLATE"));

        /// <summary>測定モード透過率(液体、粉体用)で使う定数。</summary>
        private static readonly HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum> _measurementTypeTransmittanceLiquid =
            new HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum>(CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID,
                                                                 TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CR5_MEASCOND_MODE_TRANSMITTANCE_LIQUID"));

        /// <summary>測定モード不透明度で使う定数。</summary>
        private static readonly HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum> _measurementTypeOpacity =
            new HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum>(CM5Const.CM5MeasCondModeEnum.OPACITY,
                                                                 TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM5_MEASUREMENT_MODE_OPACITY"));

        /// <summary>測定モードヘイズで使う定数。</summary>
        private static readonly HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum> _measurementTypeHaze =
            new HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum>(CM5Const.CM5MeasCondModeEnum.HAZE,
                                                                 TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM5_MEASUREMENT_MODE_HAZE"));

        /// <summary>測定モード不透明度 + プレート補正で使う定数。</summary>
        private static readonly HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum> _measurementTypeOpacityPlate =
            new HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum>(CM5Const.CM5MeasCondModeEnum.OPACITY_PLATE,
                                                                 TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM5_MEASUREMENT_MODE_OPACITY_PLATE"));

        /// <summary>測定モードヘイズ(液体、粉体用)で使う定数。</summary>
        private static readonly HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum> _measurementTypeHazeLiquid =
            new HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum>(CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID,
                                                                 TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM5_MEASUREMENT_MODE_HAZE_LIQUID"));

        /// <summary>SCE 測定モードで使う定数。</summary>
        private static readonly HathorComboBoxItem<CM5Const.CM5SpecularComponentEnum> _specularComponentSce =
                    new HathorComboBoxItem<CM5Const.CM5SpecularComponentEnum>(CM5Const.CM5SpecularComponentEnum.SCE,
                                                                              TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CR5_SPECULAR_COMPONENT_SCE"));
        /// <summary>ヘイズ測定モードで使う定数。</summary>
        private static readonly HathorComboBoxItem<CM5Const.CM5SpecularComponentEnum> _specularComponentHaze =
            new HathorComboBoxItem<CM5Const.CM5SpecularComponentEnum>(CM5Const.CM5SpecularComponentEnum.SCE,
                                                                      TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM5_SPECULAR_COMPONENT_HAZE"));

        /// <summary>LAV 測定範囲モードで使う定数。</summary>
        private static readonly HathorComboBoxItem<CM5Const.CM5MeasurementAreaEnum> _measurementAreaLav =
                    new HathorComboBoxItem<CM5Const.CM5MeasurementAreaEnum>(CM5Const.CM5MeasurementAreaEnum.LAV,
                                                                            TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CR5_MEASUREMENT_AREA_LAV"));

        /// <summary>MAV 測定範囲モードで使う定数。</summary>
        private static readonly HathorComboBoxItem<CM5Const.CM5MeasurementAreaEnum> _measurementAreaMav =
                    new HathorComboBoxItem<CM5Const.CM5MeasurementAreaEnum>(CM5Const.CM5MeasurementAreaEnum.MAV,
                                                                            TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CR5_MEASUREMENT_AREA_MAV"));

        /// <summary>SAV 測定範囲モードで使う定数。</summary>
        private static readonly HathorComboBoxItem<CM5Const.CM5MeasurementAreaEnum> _measurementAreaSav =
                    new HathorComboBoxItem<CM5Const.CM5MeasurementAreaEnum>(CM5Const.CM5MeasurementAreaEnum.SAV,
                                                                            TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CR5_MEASUREMENT_AREA_SAV"));

        /// <summary>HAZE 測定範囲モードで使う定数。</summary>
        private static readonly HathorComboBoxItem<CM5Const.CM5MeasurementAreaEnum> _measurementAreaHaze =
            new HathorComboBoxItem<CM5Const.CM5MeasurementAreaEnum>(CM5Const.CM5MeasurementAreaEnum.LAV,
                                                                    TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM5_MEASUREMENT_AREA_HAZE"));
        #endregion

        #region Private Functions

        /// <summary>
        /// Builds the properties in dependency order. The mode list comes first because, without
        /// opacity and haze, it may rewrite the held condition's mode that the area and specular
        /// lists read next. Geometry must exist before SetGeometry writes into its panel.
        /// </summary>
        private void CreatePropertyList(CR5MeasurementCondition measurementCondition,
                                        bool isUseOpacityAndHaze,
                                        bool isTarget)
        {
            CreateMeasCondModeList(isUseOpacityAndHaze);

            // Starts from the condition's stored flag; the handler's first run in the constructor
            // settles whether it is editable.
            AddProperty(IsGetTransmittanceIndex =
                        new ApplicableProperty<bool>(_measurementCondition.IsGetTransmittanceIndex));

            CreateMeasAreaList();

            CreateSpecularComponentList();

            AddProperty(UvCondition = new ApplicableProperty<HathorBindableTextPanel>(TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CR5_UV_CONDITION_FULL")));

            // Observer and illuminant panels are built only for standard or reference views, not
            // for the target view.
            if (!isTarget)
            {
                AddProperty(Observer = new ApplicableProperty<HathorBindableTextPanel>(_measurementCondition.Observer.DispString()));

                AddProperty(Illuminant = new ApplicableProperty<HathorBindableTextPanel>(_measurementCondition.Illuminant.DispString()));
            }

            // Created empty and filled right below by SetGeometry from the held condition's mode
            // and specular component.
            AddProperty(Geometry = new ApplicableProperty<HathorBindableTextPanel>(string.Empty));

            SetGeometry(_measurementCondition.MeasCondMode, _measurementCondition.SpecularComponent);
        }

        /// <summary>
        /// Chooses the initial area list from the held condition's own mode tests, not from the
        /// combo. The handler's first run in the constructor then clears and refills this list for
        /// the current combo value.
        /// </summary>
        private void CreateMeasAreaList()
        {
            if (_measurementCondition.IsMeasurementModeHaze() || _measurementCondition.IsMeasurementTypeTransmittance())
            {
                var allMeasurementAreaItems = new ObservableCollection<HathorComboBoxItem<CM5Const.CM5MeasurementAreaEnum>>()
                {
                    _measurementAreaHaze,
                };

                AddProperty(MeasurementArea = new ApplicableHathorComboBoxProperty<CM5Const.CM5MeasurementAreaEnum>(_measurementCondition.MeasurementArea, allMeasurementAreaItems, null, 120d));
            }
            else
            {
                var allMeasurementAreaItems = new ObservableCollection<HathorComboBoxItem<CM5Const.CM5MeasurementAreaEnum>>()
                {
                    _measurementAreaLav,
                    _measurementAreaMav,
                    _measurementAreaSav,
                };

                AddProperty(MeasurementArea = new ApplicableHathorComboBoxProperty<CM5Const.CM5MeasurementAreaEnum>(_measurementCondition.MeasurementArea, allMeasurementAreaItems, null, 120d));
            }
        }

        /// <summary>
        /// Picks the single specular item for the held condition's mode family, matching what the
        /// handler selects later for that family.
        /// </summary>
        private void CreateSpecularComponentList()
        {
            var allSpecularComponentItems = new ObservableCollection<HathorComboBoxItem<CM5Const.CM5SpecularComponentEnum>>();

            if (_measurementCondition.IsMeasurementModeHaze() || _measurementCondition.IsMeasurementTypeTransmittance())
            {
                allSpecularComponentItems.Add(_specularComponentHaze);
            }
            else
            {
                allSpecularComponentItems.Add(_specularComponentSce);
            }

            SpecularComponent = new ApplicableHathorComboBoxProperty<CM5Const.CM5SpecularComponentEnum>(_measurementCondition.SpecularComponent, allSpecularComponentItems, null, 120d);

            // If the property starts without a selection, the SCE item is selected. This happens
            // before AddProperty, so the property is registered with a value.
            if (SpecularComponent.Value == null)
            {
                SpecularComponent.Value = _specularComponentSce;
            }

            AddProperty(SpecularComponent);
        }

        /// <summary>
        /// Decides which modes the combo offers. With opacity and haze in use, J_Value gets the
        /// four base modes plus OPACITY and OPACITY_PLATE, WI gets the base modes plus HAZE and
        /// HAZE_LIQUID, and any other group gets all eight.
        /// </summary>
        private void CreateMeasCondModeList(bool isUseOpacityAndHaze)
        {
            if (isUseOpacityAndHaze)
            {
                if (_type == GroupTraitType.J_Value)
                {
                    var allMeasurementModeItems = new ObservableCollection<HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum>>()
                    {
                        _measurementTypeReflectance,
                        _measurementTypeTransmittance,
                        _measurementTypeReflectancePlate,
                        _measurementTypeTransmittanceLiquid,
                        _measurementTypeOpacity,
                        _measurementTypeOpacityPlate
                    };

                    AddProperty(MeasCondMode = new ApplicableHathorComboBoxProperty<CM5Const.CM5MeasCondModeEnum>(_measurementCondition.MeasCondMode, allMeasurementModeItems, null, 120d));
                }
                else if (_type == GroupTraitType.WI)
                {
                    var allMeasurementModeItems = new ObservableCollection<HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum>>()
                    {
                        _measurementTypeReflectance,
                        _measurementTypeTransmittance,
                        _measurementTypeReflectancePlate,
                        _measurementTypeTransmittanceLiquid,
                        _measurementTypeHaze,
                        _measurementTypeHazeLiquid
                    };

                    AddProperty(MeasCondMode = new ApplicableHathorComboBoxProperty<CM5Const.CM5MeasCondModeEnum>(_measurementCondition.MeasCondMode, allMeasurementModeItems, null, 120d));
                }
                else
                {
                    var allMeasurementModeItems = new ObservableCollection<HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum>>()
                    {
                        _measurementTypeReflectance,
                        _measurementTypeTransmittance,
                        _measurementTypeReflectancePlate,
                        _measurementTypeTransmittanceLiquid,
                        _measurementTypeOpacity,
                        _measurementTypeHaze,
                        _measurementTypeOpacityPlate,
                        _measurementTypeHazeLiquid
                    };

                    AddProperty(MeasCondMode = new ApplicableHathorComboBoxProperty<CM5Const.CM5MeasCondModeEnum>(_measurementCondition.MeasCondMode, allMeasurementModeItems, null, 120d));
                }
            }
            else
            {
                // Without opacity and haze, only the four base reflectance and transmittance modes
                // are offered.
                var allMeasurementModeItems = new ObservableCollection<HathorComboBoxItem<CM5Const.CM5MeasCondModeEnum>>()
                {
                    _measurementTypeReflectance,
                    _measurementTypeTransmittance,
                    _measurementTypeReflectancePlate,
                    _measurementTypeTransmittanceLiquid
                };

                // A stored opacity or haze mode has no item in this list, so it is rewritten on
                // the held condition itself: OPACITY to REFLECTANCE, OPACITY_PLATE to
                // REFLECTANCE_PLATE, HAZE to TRANSMITTANCE, HAZE_LIQUID to TRANSMITTANCE_LIQUID.
                // The change persists in the object GetMeasurementCondition returns.
                if (_measurementCondition.MeasCondMode == CM5Const.CM5MeasCondModeEnum.OPACITY)
                {
                    _measurementCondition.MeasCondMode = CM5Const.CM5MeasCondModeEnum.REFLECTANCE;
                }
                else if (_measurementCondition.MeasCondMode == CM5Const.CM5MeasCondModeEnum.OPACITY_PLATE)
                {
                    _measurementCondition.MeasCondMode = CM5Const.CM5MeasCondModeEnum.REFLECTANCE_PLATE;
                }
                else if (_measurementCondition.MeasCondMode == CM5Const.CM5MeasCondModeEnum.HAZE)
                {
                    _measurementCondition.MeasCondMode = CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE;
                }
                else if (_measurementCondition.MeasCondMode == CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID)
                {
                    _measurementCondition.MeasCondMode = CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID;
                }  

                AddProperty(MeasCondMode = new ApplicableHathorComboBoxProperty<CM5Const.CM5MeasCondModeEnum>(_measurementCondition.MeasCondMode, allMeasurementModeItems, null, 120d));
            }
        }

        /// <summary>
        /// Transmittance and haze modes get the GEO_D0_TRA text whatever the specular component.
        /// Otherwise SCI gives the DI8 text, while SCE and SCI_SCE both give the DE8 text; any
        /// other specular value leaves the panel's text unchanged.
        /// </summary>
        private void SetGeometry(CM5Const.CM5MeasCondModeEnum condMode,
                                 CM5Const.CM5SpecularComponentEnum spec)
        {
            if (condMode == CM5Const.CM5MeasCondModeEnum.HAZE ||
                condMode == CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID ||
                condMode == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE ||
                condMode == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID)
            {
                // Writes into the existing text panel's Value instead of replacing the panel,
                // which is why Geometry must be created before the first call.
                Geometry.Value.Value = TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM5_GEOMETRY_GEO_D0_TRA");
            }
            else if (spec == CM5Const.CM5SpecularComponentEnum.SCI)
            {
                Geometry.Value.Value = TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM5_GEOMETRY_DI8");
            }
            else if (spec == CM5Const.CM5SpecularComponentEnum.SCE)
            {
                Geometry.Value.Value = TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM5_GEOMETRY_DE8");
            }
            else if (spec == CM5Const.CM5SpecularComponentEnum.SCI_SCE)
            {
                Geometry.Value.Value = TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM5_GEOMETRY_DE8");
            }
        }

        /// <summary>
        /// The user's flag value, saved while the flag is non-editable and restored when it becomes
        /// editable again. It is first set in the constructor from the loaded condition.
        /// </summary>
        private bool _isGetTransmittanceIndexBackup;

        /// <summary>
        /// Acts only on a change of editability. For example, in TRANSMITTANCE with the flag true,
        /// switching to REFLECTANCE saves true and sets false, and switching on to HAZE restores
        /// true. Moving straight from TRANSMITTANCE to HAZE returns early and leaves the flag as it
        /// is.
        /// </summary>
        private void SetIsGetTransmittanceIndex(CM5Const.CM5MeasCondModeEnum measCondMode)
        {
            var result = IsEditableIsGetTransmittanceIndex(measCondMode);

            // The early return keeps a second non-editable mode from overwriting the saved value
            // with the forced false.
            if (result == IsGetTransmittanceIndex.Editable)
            {
                return;
            }

            IsGetTransmittanceIndex.Editable = result;

            if (IsGetTransmittanceIndex.Editable)
            {
                IsGetTransmittanceIndex.Value = _isGetTransmittanceIndexBackup;
            }
            else
            {
                _isGetTransmittanceIndexBackup = IsGetTransmittanceIndex.Value;
                IsGetTransmittanceIndex.Value = false;
            }
        }

        /// <summary>
        /// True exactly for the four transmittance and haze modes, the same group that gets the
        /// haze area and haze specular item in the handler.
        /// </summary>
        private bool IsEditableIsGetTransmittanceIndex(CM5Const.CM5MeasCondModeEnum measCondMode)
        {
            if (measCondMode == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE ||
                measCondMode == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID ||
                measCondMode == CM5Const.CM5MeasCondModeEnum.HAZE ||
                measCondMode == CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Accepts any CR5MeasurementCondition whatever its values and reports InvalidCondition for
        /// anything else; mode, area and specular settings are not inspected.
        /// </summary>
        public bool CanApplyMeasurementCondition(IMeasurementCondition condition, out CannotApplyCause cause)
        {
            if (condition is CR5MeasurementCondition)
            {
                cause = CannotApplyCause.None;
                return true;
            }
            else
            {
                cause = CannotApplyCause.InvalidCondition;
                return false;
            }
        }

        #endregion
    }
}
