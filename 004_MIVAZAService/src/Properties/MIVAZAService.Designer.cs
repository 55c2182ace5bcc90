namespace MIVAZAService.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class MIVAZAService : global::System.Configuration.ApplicationSettingsBase {
        
        private static MIVAZAService defaultInstance = ((MIVAZAService)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MIVAZAService())));
        
        public static MIVAZAService Default {
            get {
                return defaultInstance;
            }
        }
    }
}
