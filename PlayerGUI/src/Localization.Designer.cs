namespace PlayerGUI {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX, а затем перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Localization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Localization() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PlayerGUI.Localization", typeof(Localization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Can&apos;t Start Playback. &lt;br /&gt; Check connection settings..
        /// </summary>
        internal static string CannotStartPlayback {
            get {
                return ResourceManager.GetString("CannotStartPlayback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error in wav-file &lt;br /&gt; {0}.
        /// </summary>
        internal static string DesciptedFileErrorFormat {
            get {
                return ResourceManager.GetString("DesciptedFileErrorFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Additional data integrity violation detected..
        /// </summary>
        internal static string DigitalSignatureFail {
            get {
                return ResourceManager.GetString("DigitalSignatureFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на No digital signature is found..
        /// </summary>
        internal static string DigitalSignatureNone {
            get {
                return ResourceManager.GetString("DigitalSignatureNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Additional data signature is valid..
        /// </summary>
        internal static string DigitalSignatureOk {
            get {
                return ResourceManager.GetString("DigitalSignatureOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Checking additional data signature.....
        /// </summary>
        internal static string DigitalSignatureProgress {
            get {
                return ResourceManager.GetString("DigitalSignatureProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error while opening file &lt;br /&gt; &apos;{0}&apos; &lt;br /&gt;  Check access rights to file..
        /// </summary>
        internal static string FileAccessErrorFormat {
            get {
                return ResourceManager.GetString("FileAccessErrorFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на File not found &lt;br /&gt; &apos;{0}&apos; &lt;br /&gt;  Check file name or path..
        /// </summary>
        internal static string FileNotFoundFormat {
            get {
                return ResourceManager.GetString("FileNotFoundFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Monitoring - [#{0}, {1}, Start {2} (UTC {3}) {4}].
        /// </summary>
        internal static string format_titleMonitoring {
            get {
                return ResourceManager.GetString("format_titleMonitoring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Unknown error while opening file &lt;br /&gt; &apos;{0}&apos;.
        /// </summary>
        internal static string UnknownFileErrorFormat {
            get {
                return ResourceManager.GetString("UnknownFileErrorFormat", resourceCulture);
            }
        }
    }
}
