namespace Notes_Keeper.Properties {
    public sealed partial class Settings {
        /// <summary>
        /// Mono's Save() writes an empty value for a setting never assigned in the run, which the next
        /// start reads as "" or Color.Empty; assigning each one to itself once keeps its value.
        /// </summary>
        public Settings() {
            foreach (global::System.Configuration.SettingsProperty p in Properties)
                this[p.Name] = this[p.Name];
        }
    }
}
