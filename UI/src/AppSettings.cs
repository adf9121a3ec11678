/*
 * Keeps two XML files in one per-user folder under the local application data folder: a config
 * file with language code, default instrument type, COM port and version, and an environment file
 * with window position and version. The constructor builds both paths and writes default files
 * only where none exist. Each getter rereads its file with XmlSerializer and caches the result in
 * a field; a read error deletes the file and writes a default one. Config setters rebuild the
 * object from that cache, change part of it, stamp the running assembly version and rewrite the
 * whole file.
 */
using System;
using System.Runtime.Serialization;
using System.IO;
using DradeVio.Hathor.Libs.Infrastructure;
using System.Xml.Serialization;
using UI;
using System.Reflection;
using System.Windows;

namespace UI
{
    /// <summary>
    /// アプリケーション設定保存管理クラス
    /// </summary>
    public class AppSettings
    {
        #region カスタムフィールド定義
        /// <summary>
        /// アプリケーションの情報へアクセスするための
        /// AssemblyオブジェクトのExecutingAssemblyを取得する
        /// </summary>
        private Assembly assembly;

        /// <summary>画面表示位置情報ファイルのフォルダ</summary>
        private string appSettingFolderPath;

        /// <summary>画面表示位置情報ファイルのパス</summary>
        private string appSettingFilePath;

        /// <summary>コンフィグファイルのファイル名</summary>
        private string appSettingFileName;

        /// <summary>コンフィグのアクセスを可能とする].NETのデータサービスクラス</summary>
        private AppConfigData appConfigData;

        /// <summary>画面表示位置情報ファイルのパス</summary>
        private string appEnvironmentFilePath;

        /// <summary>環境ファイルのファイル名</summary>
        private string appEnvironmentFileName;

        /// <summary>
        /// 環境ファイルへのアクセスを可能とするの.NETのデータサービスクラス</summary>
        private AppEnvironmentData appEnvironmentData;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Everything lives under LocalApplicationData\DradeVio\CM-CT1. The folder is created first
        /// because both file writes below fail silently without it. Existing files are left as they
        /// are.
        /// </summary>
        public AppSettings()
        {
            //アプリケーションのアセンブリー情報を取得する読取り専用プロパティを登録する
            assembly = Assembly.GetExecutingAssembly();

            // アプリケーション設定ファイルパスの初期化
            appSettingFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData).ToString() + @"\DradeVio\CM-CT1";
            appSettingFileName = "ct1.config";
            // The result is ...\DradeVio\CM-CT1\ct1.config, and the environment file sits beside
            // it.
            appSettingFilePath = appSettingFolderPath + @"\" + appSettingFileName;

            // 環境ファイルパスの初期化
            appEnvironmentFileName = "ct1.environment";
            appEnvironmentFilePath = appSettingFolderPath + @"\" + appEnvironmentFileName;

            // 保存先フォルダ作成(存在しなかった場合)
            SafeCreateDirectory(appSettingFolderPath);

            // コンフィグファイル作成(存在しなかった場合)
            SafeCreateConfigFile(appSettingFilePath);

            // 環境ファイル作成(存在しなかったら)
            SafeCreateEnvironmentFile(appEnvironmentFilePath);
        }
        #endregion

        #region アプリ設定情報データの読み込み
        /// <summary>
        /// コンフィグファイルからアプリケーションの設定を読み込み
        /// 言語設定を取得する
        /// </summary>
        public string GetLanguageSetting()
        {
            // Any failure (a missing, locked or malformed file) deletes the file and writes
            // defaults. The value returned then comes from the field, which SafeCreateConfigFile
            // resets to defaults only when it writes a new file, or from defaults when nothing
            // has been read yet.
            try
            {
                // Xmlの読み込みを可能とするインスタンスを生成する
                XmlSerializer serializer = new XmlSerializer(typeof(AppConfigData));
                // FileMode.Open throws when the file is missing, which sends control to the catch
                // block and so recreates a default file.
                using (FileStream fs = new FileStream(appSettingFilePath, FileMode.Open, FileAccess.Read))
                {
                    // XmlSerializer first runs the AppConfigData constructor and then sets the
                    // properties found in the XML, so an element missing from the file keeps its
                    // constructor default. Malformed XML throws and lands in the catch block, and
                    // the cached field is replaced only when this succeeds.
                    appConfigData = (AppConfigData)serializer.Deserialize(fs);
                }

                return appConfigData.LanguageCode;
            }
            catch
            {
                // Order matters: the folder must exist for the new file to be written, and the old
                // file must be gone, because SafeCreateConfigFile returns at once when a file is
                // present. If the delete fails, nothing is rewritten and the cached field stays as
                // it was.
                SafeCreateDirectory(appSettingFolderPath);
                SafeDeleteFile(appSettingFilePath);
                SafeCreateConfigFile(appSettingFilePath);

                appConfigData = appConfigData ?? new AppConfigData();
                return appConfigData.LanguageCode;
            }
        }

        /// <summary>
        /// コンフィグファイルから機種タイプを読み込む
        /// </summary>
        public string GetDefaultInstrumentType()
        {
            // Same read-and-recover pattern as GetLanguageSetting. The file is reread on every
            // call rather than served from the cache, so edits made on disk between calls are
            // picked up.
            try
            {
                // Xmlの読み込みを可能とするインスタンスを生成する
                XmlSerializer serializer = new XmlSerializer(typeof(AppConfigData));
                using (FileStream fs = new FileStream(appSettingFilePath, FileMode.Open, FileAccess.Read))
                {
                    appConfigData = (AppConfigData)serializer.Deserialize(fs);
                }
                return appConfigData.InstrumentType;
            }
            catch
            {
                SafeCreateDirectory(appSettingFolderPath);
                SafeDeleteFile(appSettingFilePath);
                SafeCreateConfigFile(appSettingFilePath);

                appConfigData = appConfigData ?? new AppConfigData();
                return appConfigData.InstrumentType;
            }
        }

        /// <summary>
        /// コンフィグファイルからComPort番号を読み込む
        /// </summary>
        public string GetDefaultComPort()
        {
            // Same pattern again; each successful read also refreshes LanguageCode and
            // InstrumentType in the cache, which the setters later copy back into the file.
            try
            {
                // Xmlの読み込みを可能とするインスタンスを生成する
                XmlSerializer serializer = new XmlSerializer(typeof(AppConfigData));
                using (FileStream fs = new FileStream(appSettingFilePath, FileMode.Open, FileAccess.Read))
                {
                    appConfigData = (AppConfigData)serializer.Deserialize(fs);
                }
                return appConfigData.ComPort;
            }
            catch
            {
                SafeCreateDirectory(appSettingFolderPath);
                SafeDeleteFile(appSettingFilePath);
                SafeCreateConfigFile(appSettingFilePath);

                appConfigData = appConfigData ?? new AppConfigData();
                return appConfigData.ComPort;
            }
        }

        /// <summary>
        /// 環境ファイルから表示位置情報を取得する
        /// </summary>
        public AppEnvironmentData GetEnvironmentSetting()
        {
            try
            {
                // Xmlの読み込みを可能とするインスタンスを生成する
                XmlSerializer serializer = new XmlSerializer(typeof(AppEnvironmentData));
                // The serializer builds a new AppEnvironmentData whose constructor centres the
                // window, and the values found in the file then replace that position.
                using (FileStream fs = new FileStream(appEnvironmentFilePath, FileMode.Open, FileAccess.Read))
                {
                    appEnvironmentData = (AppEnvironmentData)serializer.Deserialize(fs);
                }
                return appEnvironmentData;
            }
            catch
            {
                SafeCreateDirectory(appSettingFolderPath);
                SafeDeleteFile(appEnvironmentFilePath);
                SafeCreateEnvironmentFile(appEnvironmentFilePath);

                // After a successful recreate this is the fresh default object with the window
                // centred. If the file existed at construction and can be neither read nor
                // deleted, no default is ever assigned and this is null.
                return appEnvironmentData;
            }
        }
        #endregion

        #region アプリ設定情報データの書き込み
        /// <summary>
        /// コンフィグファイルにアプリケーションの言語設定を書き込む
        /// </summary>
        public void SetLanguageSetting(string culturecode)
        {
            // GetLanguageSetting is called only to fill the cache from the file, so the rewrite
            // below keeps the stored instrument type and COM port; its return value is not needed.
            if (appConfigData == null)
            {
                GetLanguageSetting();
            }

            // Xmlの書き込みを可能とするインスタンスを生成する
            appConfigData = CreateAppConfigData(appConfigData);

            // 保存対象の値を書き込む
            appConfigData.LanguageCode = culturecode;

            // バージョン情報を書き込む
            appConfigData.AppVersion = assembly.GetName().Version.ToString();

            // 指定されたシリアライザを使い設定ファイルの内容を更新する
            try
            {
                XmlSerializer serialaizer = new XmlSerializer(typeof(AppConfigData));
                // StreamWriter creates or truncates the file, so the whole object is written each
                // time, as UTF-8 by default.
                using (StreamWriter sw = new StreamWriter(appSettingFilePath))
                {
                    serialaizer.Serialize(sw, appConfigData);
                }
            }
            catch
            {
                // If the write fails, the file is deleted and replaced by a default one, and when
                // that write happens the cache is reset too, so the new language is kept in
                // neither place.
                SafeCreateDirectory(appSettingFolderPath);
                SafeDeleteFile(appSettingFilePath);
                SafeCreateConfigFile(appSettingFilePath);
            }
        }

        /// <summary>
        /// コンフィグファイルにアプリケーションの機種タイプとComPort番号を書き込む
        /// </summary>
        public void SetDefaultCommunicationInfo(string instrumentType, string comPort)
        {
            // The cache is loaded first for the same reason as in SetLanguageSetting: the stored
            // language code must survive the rewrite.
            if (appConfigData == null)
            {
                GetLanguageSetting();
            }

            // Xmlの書き込みを可能とするインスタンスを生成する
            appConfigData = CreateAppConfigData(appConfigData);

            // 保存対象の値を書き込む
            if (!string.IsNullOrEmpty(instrumentType))
            {
                // Only the text before the first '(' is kept, e.g. "ABC (2)" becomes "ABC " with
                // its trailing space; a value without '(' is stored whole, and null or empty is
                // stored as given.
                if (instrumentType.IndexOf('(') >= 0)
                {
                    instrumentType = instrumentType.Substring(0, instrumentType.IndexOf('('));
                }
            }
            appConfigData.InstrumentType = instrumentType;
            appConfigData.ComPort = comPort;

            // バージョン情報を書き込む
            appConfigData.AppVersion = assembly.GetName().Version.ToString();

            // 指定されたシリアライザを使い設定ファイルの内容を更新する
            try
            {
                XmlSerializer serialaizer = new XmlSerializer(typeof(AppConfigData));
                using (StreamWriter sw = new StreamWriter(appSettingFilePath))
                {
                    serialaizer.Serialize(sw, appConfigData);
                }
            }
            catch
            {
                SafeCreateDirectory(appSettingFolderPath);
                SafeDeleteFile(appSettingFilePath);
                SafeCreateConfigFile(appSettingFilePath);
            }
        }

        /// <summary>
        /// 仮に、環境ファイルに画面の表示位置情報を保存する
        /// </summary>
        public void SetEnvironmentSetting(AppEnvironmentData data)
        {
            // バージョン情報を書き込む
            appEnvironmentData = data;
            // The field now holds the caller's own object, so the version is stamped onto that
            // instance as well. A null argument throws here, outside the try block.
            appEnvironmentData.AppVersion = assembly.GetName().Version.ToString();

            // 指定されたシリアライザを使い環境ファイルの内容を更新する
            try
            {
                XmlSerializer serialaizer = new XmlSerializer(typeof(AppEnvironmentData));
                using (StreamWriter sw = new StreamWriter(appEnvironmentFilePath))
                {
                    serialaizer.Serialize(sw, appEnvironmentData);
                }
            }
            catch
            {
                // On a failed write the file is replaced by a default one and, if that write
                // happens, the cache is reset, so the caller's position is not kept.
                SafeCreateDirectory(appSettingFolderPath);
                SafeDeleteFile(appEnvironmentFilePath);
                SafeCreateEnvironmentFile(appEnvironmentFilePath);
            }
        }
        #endregion

        #region C#データ型のファイル作成
        /// <summary>
        /// フォルダを作成する
        /// </summary>
        private void SafeCreateDirectory(string path)
        {
            // An existing folder returns early; otherwise CreateDirectory also creates any missing
            // parent folders.
            bool isDirectory = System.IO.Directory.Exists(path);

            if (isDirectory)
            {
                return;
            }

            // Errors are swallowed; a folder that could not be made shows up later as a failed
            // file write, which that caller's catch block handles.
            try
            {
                System.IO.Directory.CreateDirectory(path);
            }
            catch
            {
                // 失敗したときはする事なし)
            }
        }

        /// <summary>
        /// ファイルを削除する
        /// </summary>
        private void SafeDeleteFile(string path)
        {
            // A missing file is not an error. A file that cannot be deleted stays in place, which
            // makes the SafeCreate call that follows it do nothing.
            if (System.IO.File.Exists(path))
            {
                try
                {
                    System.IO.File.Delete(path);
                }
                catch
                {
                    return;
                }
            }
        }

        /// <summary>
        /// コンフィグファイルを作成する
        /// </summary>
        private void SafeCreateConfigFile(string path)
        {
            //　設定ファイルが存在しているかどうかの確認
            if (System.IO.File.Exists(path))
            {
                // An existing file is left untouched and the cached object is not reset; the field
                // changes only when a new file is about to be written.
                return;
            }

            // データインスタンスを生成する
            appConfigData = new AppConfigData();

            // コンフィグファイルを作成する
            try
            {
                // Xmlシリアライザのインスタンスを作成する
                XmlSerializer serializer = new XmlSerializer(typeof(AppConfigData));
                // The default object was assigned to the cache before this write, so the cache
                // holds defaults even when the write fails.
                using (StreamWriter sw = new StreamWriter(path))
                {
                    serializer.Serialize(sw, appConfigData);
                }
            }
            catch
            {
                // 失敗したときはする事なし)
            }
        }

        /// <summary>
        /// 環境ファイルを作成する
        /// </summary>
        private void SafeCreateEnvironmentFile(string path)
        {
            //　設定ファイルが存在しているかどうかの確認
            if (System.IO.File.Exists(path))
            {
                // Same rule as SafeCreateConfigFile: only a missing file leads to a fresh default
                // object, in the cache and on disk.
                return;
            }

            // データ内容の初期化
            appEnvironmentData = new AppEnvironmentData();

            // 環境ファイルを作成する
            try
            {
                // Xmlシリアライザのインスタンスを作成する
                XmlSerializer serializer = new XmlSerializer(typeof(AppEnvironmentData));
                using (StreamWriter sw = new StreamWriter(path))
                {
                    serializer.Serialize(sw, appEnvironmentData);
                }
            }
            catch
            {
                // 失敗したときはする事なし)
            }
        }
        #endregion

        #region アプリケーション設定情報入れ物の生成
        /// <summary>
        /// Xmlの書き込みを可能とするインスタンスを作る
        /// 既存の情報は書き換えずそのまま渡す
        /// </summary>
        /// <param name="oldData"></param>
        private AppConfigData CreateAppConfigData(AppConfigData oldData)
        {
            // The new object starts with the running assembly's version and the constructor
            // defaults.
            AppConfigData data = new AppConfigData();

            // The data is null only when nothing has been read or created yet. The setters read
            // the file first, so this is not expected from them.
            if (oldData == null)
            {
                return data;
            }

            // 言語、デフォルト機種、デフォルトCOMを再生成データに詰めなおす
            // これが必要なのはコンフィグファイルのフォーマットが変わった場合の対応
            data.LanguageCode = oldData.LanguageCode;
            data.InstrumentType = oldData.InstrumentType;
            data.ComPort = oldData.ComPort;

            // Only the three values are carried over; AppVersion keeps the running version from
            // the constructor, and both setters stamp it again after this call.
            return data;
        }
        #endregion

        #region  .NETのデータサービスクラス
        /// <summary>
        /// Xml環境ファイルの雛形
        /// </summary>
        [DataContract()]
        public class AppEnvironmentData
        {
            /// <summary>
            /// インスタンス生成時に初期化する
            /// </summary>
            public AppEnvironmentData()
            {
                //アプリケーションのアセンブリー情報を取得する読取り専用プロパティを登録する
                Assembly assembly = Assembly.GetExecutingAssembly();

                // A default object carries the version of the running assembly, not the one stored
                // in any file.
                AppVersion = assembly.GetName().Version.ToString();
                // The default position centres a 1024 by 680 window on the primary screen in
                // device-independent units, e.g. a 1920 by 1080 screen gives Left = (1920 - 1024)
                // / 2 = 448 and Top = (1080 - 680) / 2 = 200. A screen narrower than 1024 gives a
                // negative Left.
                WindowPosition_Left = (SystemParameters.PrimaryScreenWidth - 1024d) / 2d;
                WindowPosition_Top = (SystemParameters.PrimaryScreenHeight - 680d) / 2d;
            }

            /// <summary>
            /// アプリケーションのバージョン
            /// </summary>
            [DataMember()]
            public string AppVersion { get; set; }

            /// <summary>
            /// 画面の表示位置左方向のポジション
            /// </summary>
            [DataMember()]
            public double WindowPosition_Left { get; set; }

            /// <summary>
            /// 画面の表示位置上方向のポジション
            /// </summary>
            [DataMember()]
            public double WindowPosition_Top { get; set; }
        }

        /// <summary>
        /// Xml設定ファイルの雛形
        /// </summary>
        [DataContract()]
        public class AppConfigData
        {
            /// <summary>
            /// インスタンス生成時に初期化する
            /// </summary>
            public AppConfigData()
            {
                //アプリケーションのアセンブリー情報を取得する読取り専用プロパティを登録する
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

                // These defaults apply to a new file and to any element absent from a file being
                // read: language "en-US" and an empty instrument type and COM port.
                AppVersion = assembly.GetName().Version.ToString();
                LanguageCode = "en-US";
                InstrumentType = string.Empty;
                ComPort = string.Empty;
            }

            /// <summary>
            /// アプリケーションのバージョン
            /// </summary>
            [DataMember()]
            public string AppVersion { get; set; }

            /// <summary>
            /// 言語設定(CultureCode)
            /// </summary>
            [DataMember()]
            public string LanguageCode { get; set; }

            /// <summary>
            /// デフォルト機種
            /// </summary>
            [DataMember()]
            public string InstrumentType { get; set; }

            /// <summary>
            /// デフォルトCOM
            /// </summary>
            [DataMember()]
            public string ComPort { get; set; }
        }
        #endregion
    }
}
