using GalaSoft.MvvmLight.Ioc;
using CommonServiceLocator;



namespace Velritor.Plugin.Bond.ViewMode
{

    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        public ViewModelLocator()
        {
            // Pointing the service locator at SimpleIoc before registering means Main resolves
            // from the same container that holds the registration.
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            // Default registration is a lazy singleton, so every read of Main returns the same
            // view model.
            SimpleIoc.Default.Register<FirstTenderViewModel>();

        }

        public FirstTenderViewModel Main
        {
            get
            {
                // Resolves through the locator each time rather than caching; Cleanup clears
                // nothing.
                return ServiceLocator.Current.GetInstance<FirstTenderViewModel>();
            }
        }

        public static void Cleanup()
        {
        }
    }
}
