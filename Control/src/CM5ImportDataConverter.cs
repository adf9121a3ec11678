/*
 * Picks a version-specific converter to turn deserialized settings-file data into instrument
 * settings, based on the file's FileVersion. The injected collection is scanned in order, and the
 * first entry whose FileVersion equals the file's takes over the whole conversion. It also fills
 * the list of values the application does not handle but the instrument does. If no entry matches,
 * the result is null. Any exception raised during the lookup or the conversion is replaced by one
 * whose message is ID_ERROR_READSETTINGFILE, so callers see a single error ID.
 */
namespace Control
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// バージョン1形式の設定値変換制御クラス
    /// </summary>
    public class CM5ImportDataConverter
    {
        /// <summary>
        /// インターフェースIConvertImportDataToInstSettingData_CM5型を返却するクラスの
        /// イテレータを提供するインスタンス
        /// </summary>
        private readonly CM5ConvertImportDataToInstSettingDataCollection _convertImportDataToInstSettingDataCollection;

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="convertImportDataToInstSettingDataCollection">
        /// インターフェースIConvertImportDataToInstSettingData_CM5型を返却するクラスの
        /// イテレータを提供するインスタンス
        /// </param>
        public CM5ImportDataConverter(CM5ConvertImportDataToInstSettingDataCollection convertImportDataToInstSettingDataCollection)
        {
            // Stored without a null check; a null collection only surfaces at the loop below,
            // where it becomes ID_ERROR_READSETTINGFILE.
            this._convertImportDataToInstSettingDataCollection = convertImportDataToInstSettingDataCollection;
        }

        /// <summary>
        /// 設定値を設定する処理
        /// </summary>
        /// <param name="filedata">
        /// ファイルとしてデシリアライズした設定値インスタンス
        /// </param>
        /// <param name="currnetInstSettingsData">
        /// 機器から読み取った現在の設定値データ
        /// </param>
        /// <param name="iDResourceConverter">
        /// リソースID参照用インスタンス
        /// </param>
        /// <param name="firmwareVersion">
        /// ファームバージョン
        /// </param>
        /// <param name="outerNotSupportedList">
        /// アプリケーションがサポートしていないが、機器がサポート
        /// 可能な設定値の一覧
        /// </param>
        /// <returns>
        /// 設定値データ
        /// </returns>
        public CM5InstSettingsData SetInstSettingsData(
            CM5InstSettingsExportData filedata,
            CM5InstSettingsData currnetInstSettingsData,
            CM5IDResourceConverterAdapter iDResourceConverter,
            string firmwareVersion,
            out Dictionary<string, string> outerNotSupportedList)
        {
            // The catch below has no filter, so the original exception type and message are
            // discarded and every failure reaches the caller as ID_ERROR_READSETTINGFILE.
            try
            {
                // Assigned before the loop so the out parameter holds an empty dictionary when no
                // version matches and null is returned.
                outerNotSupportedList = new Dictionary<string, string>();

                foreach (var item in _convertImportDataToInstSettingDataCollection.Items)
                {
                    // 設定値ファイルのFileVersionとitem.FileVersionが一致した時点で、
                    //　当該VersionClassインスタンスに処理を委託する。
                    if (item.FileVersion == filedata.FileVersion)
                    {
                        // Only the first match is used, so later entries with the same FileVersion
                        // are never reached; the converter's own out dictionary replaces the empty
                        // one created above.
                        return item.ConvertImportDataToInstSettingData(filedata, currnetInstSettingsData, iDResourceConverter, firmwareVersion, out outerNotSupportedList);
                    }
                }

                // 該当するバージョンが見つからないときはnullを返却する
                return null;
            }
            catch
            {
                // 本クラス以外で下位の層以下でExceptionが発生したので、ここのcatchで捕獲し、
                // ID_ERROR_READSETTINGFILEのExceptionに変換して、上位層に通知する。
                throw new System.Exception("ID_ERROR_READSETTINGFILE");
            }
        }
    }
}
