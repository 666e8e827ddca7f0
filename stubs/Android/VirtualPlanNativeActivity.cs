// Stand-in for the app's Android activity (Java): it hands over the models to load, and closes.
namespace com.miterel.@virtual.plan
{
    public class VirtualPlanNativeActivity
    {
        /// <summary>Set by the host: "client/model" entries, or null.</summary>
        public static string[] models;

        public bool closed;

        public static string[] getModelsArray()
        {
            return models;
        }

        public void closeActivity()
        {
            closed = true;
        }
    }
}
