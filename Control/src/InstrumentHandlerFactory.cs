/*
 * Maps instrument name strings to a communication type and creates legacy instrument handlers by
 * reflection. The static constructor first fills the name fields, then the name-to-type table. It
 * then builds a table from instrument name to each handler's single-string constructor, found by
 * scanning the assembly that defines ILegacyInstrumentHandler. Create looks up that constructor
 * and invokes it with the name. All tables are built once in the static constructor, so an
 * exception there makes every later use of the class fail with a TypeInitializationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    /// <summary>
    /// 測定器ハンドラ・ファクトリー
    /// </summary>
    public class InstrumentHandlerFactory
    {
        /// <summary>
        /// 通信の種類：Cmmisdk or Legacy
        /// </summary>
        public enum CommunicationType
        {
            Cmmisdk,
            Legacy,
            /// <summary>
            /// NEW and LEGACY are aliases with the same underlying values as Cmmisdk and Legacy, so
            /// either spelling compares equal.
            /// </summary>
            NEW = Cmmisdk,
            LEGACY = Legacy
        }

        /// <summary>
        /// 機種名: CM-23d
        /// </summary>
        public static readonly string CM23d;
        /// <summary>
        /// 機種名: CM-25d
        /// </summary>
        public static readonly string CM25d;
        /// <summary>
        /// 機種名: CM-26d
        /// </summary>
        public static readonly string CM26d;
        /// <summary>
        /// 機種名: CM-25cG
        /// </summary>
        public static readonly string CM25cG;
        /// <summary>
        /// 機種名: CM-26dG
        /// </summary>
        public static readonly string CM26dG;
        /// <summary>
        /// 機種名: CM-M6
        /// </summary>
        public static readonly string CMM6;
        /// <summary>
        /// 機種名: CM-700d
        /// </summary>
        public static readonly string CM700d;
        /// <summary>
        /// 機種名: CM-700d-U
        /// </summary>
        public static readonly string CM700du;
        /// <summary>
        /// 機種名: CM-600d
        /// </summary>
        public static readonly string CM600d;
        /// <summary>
        /// 機種名: CM-5
        /// </summary>
        public static readonly string CM5;
        /// <summary>
        /// 機種名: CR-5
        /// </summary>
        public static readonly string CR5;
        /// <summary>
        /// 機種名: CM-17d
        /// </summary>
        public static readonly string CM17d;
        /// <summary>
        /// 機種名: CM-16d
        /// </summary>
        public static readonly string CM16d;

        /// <summary>
        /// 機種名と通信種別の辞書
        /// </summary>
        private static readonly IReadOnlyDictionary<string, CommunicationType> _instrumentTypeDictionary;

        /// <summary>
        /// 測定器IDと通信種別マッピングテーブルを返す
        /// </summary>
        public static IReadOnlyDictionary<string, CommunicationType> InstrumentTypeDictionary
        {
            get
            {
                // The backing dictionary is assigned only in the static constructor and handed out
                // through the read-only interface.
                return _instrumentTypeDictionary;
            }
        }

        /// <summary>
        /// コンストラクタテーブル
        /// </summary>
        private static Dictionary<string, ConstructorInfo> _handlerConstructorDictionary;

        /// <summary>
        /// 静的コンストラクタ
        /// </summary>
        static InstrumentHandlerFactory()
        {
            // The name fields must be assigned before the tables below, because those initializers
            // read them. Moving a table first would add null keys, which Dictionary rejects with
            // ArgumentNullException.
            CM23d = "CM-23d";
            CM25d = "CM-25d";
            CM26d = "CM-26d";
            CM25cG = "CM-25cG";
            CM26dG = "CM-26dG";
            CMM6 = "CM-M6";
            CM700d = "CM-700d";
            CM700du = "CM-700d-U";
            CM600d = "CM-600d";
            CM5 = "CM-5";
            CR5 = "CR-5";
            CM17d = "CM-17d";
            CM16d = "CM-16d";

            // Each of the thirteen names appears once. The communication type is fixed per name
            // here, separately from the handler table built below.
            _instrumentTypeDictionary = new Dictionary<string, CommunicationType>()
            {
                { InstrumentHandlerFactory.CM5, CommunicationType.Legacy },
                { InstrumentHandlerFactory.CR5, CommunicationType.Legacy },
                { InstrumentHandlerFactory.CM17d, CommunicationType.Cmmisdk },
                { InstrumentHandlerFactory.CM16d, CommunicationType.Cmmisdk },
                { InstrumentHandlerFactory.CM26dG, CommunicationType.Cmmisdk },
                { InstrumentHandlerFactory.CM26d, CommunicationType.Cmmisdk },
                { InstrumentHandlerFactory.CM25d, CommunicationType.Cmmisdk },
                { InstrumentHandlerFactory.CM25cG, CommunicationType.Cmmisdk },
                { InstrumentHandlerFactory.CM700d, CommunicationType.Legacy },
                { InstrumentHandlerFactory.CM600d, CommunicationType.Legacy },
                { InstrumentHandlerFactory.CMM6, CommunicationType.Cmmisdk },
                { InstrumentHandlerFactory.CM23d, CommunicationType.Cmmisdk },
                { InstrumentHandlerFactory.CM700du, CommunicationType.Legacy }
            };

            _handlerConstructorDictionary = new Dictionary<string, ConstructorInfo>();

            // Only a public constructor taking exactly one string, the instrument name, is looked
            // up on each handler type.
            var paramList = new Type[] { typeof(string) };

            // GetInterfaces returns every implemented interface, so types that implement
            // ILegacyInstrumentHandler directly or through a base class are included. The
            // interface type itself is not included.
            foreach (var handlerType in typeof(ILegacyInstrumentHandler).Assembly.GetTypes().Where(t => t.GetInterfaces().Any(x => x == typeof(ILegacyInstrumentHandler))))
            {
                var constructorInfo = handlerType.GetConstructor(paramList);
                // Each handler lists the names it serves in its SupportedDevicesList property. If
                // two handlers list the same name, the indexer assignment keeps whichever type the
                // scan visits last.
                foreach (var instName in (IList<string>)handlerType.GetProperty("SupportedDevicesList").GetValue(handlerType, null))
                {
                    _handlerConstructorDictionary[instName] = constructorInfo;
                }
            }
        }

        /// <summary>
        /// 測定器ハンドラを返す
        /// </summary>
        public static ILegacyInstrumentHandler Create(string instrumentName)
        {
            HathorAssert.Assert2(_handlerConstructorDictionary.ContainsKey(instrumentName), "Unexpected instrumentName [" + instrumentName + "]", MethodBase.GetCurrentMethod().Name, "C:\\ProgramData\\Jenkins\\.jenkins\\workspace\\ConfigTool-Build\\Control\\InstrumentHandlerFactory.cs", 78);
            // The name becomes the constructor argument, so two names listed by one handler share
            // a constructor but each call yields a new instance built for its own name.
            return (ILegacyInstrumentHandler)_handlerConstructorDictionary[instrumentName].Invoke(new object[] { instrumentName });
        }
    }
}
