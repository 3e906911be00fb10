namespace Syvoto.UniLock.AdgangsEditor.Loader.Step {
    /// <summary>
    /// Steuerung der Lade-Phase bzw. Loading-Phase geschieht über Datenträger des Typs
    /// IAELoadStepDataHolder. Soll nun einer diese Datenträger eine Data Transition 
    /// zwischen zwei Steps durchführen muss die SetValue ausgeführt werden, die den eigentlich
    /// Wert enthält.
    /// 
    /// Siehe auch in IAESplashMode for mehr an Info.
    /// </summary>
    public interface ILoadStepDataContainer {
        /// <summary>
        /// Passes the real value from one step to the next.
        /// </summary>
        void SetValue(object val);
    }
}
