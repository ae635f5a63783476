/*
 * Selects the Adjust SDK environment; Sandbox is 0, so it is the default.
 */
namespace com.adjust.sdk {
    public enum AdjustEnvironment {
        Sandbox,
        Production
    };
}       
