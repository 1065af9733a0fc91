using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Reflection;
using Microsoft.LightSwitch.Model;
using System.Resources;
using DocumentToolkit.Common.Resources;


namespace DocumentToolkit.Common.Metadata
{
    /// <summary>
    /// This custom model loader allows us to augment the standard LightSwitch
    /// language model with our own extensions.
    /// </summary>
    [Export(typeof(IModuleDefinitionLoader))]
    [ModuleDefinitionLoader("DocumentToolkit")]
    public class DocumentToolkitLoader : IModuleDefinitionLoader
    {
        // This method given an opportunity to provide loader-specific resource strings 
        //  to the GetDisplayName method.
        public ResourceManager GetModelResourceManager()
        {
            // Return an instance of your resource manager
            return DocumentToolkitResources.ResourceManager;
        }

        /// <summary>
        /// Load the files and pass them back to the LightSwitch application.
        /// </summary>
        public IEnumerable<System.IO.Stream> LoadModelFragments()
        {
            // Files are embedded into the assembly as manifest resources.
            yield return LoadFragment("DocumentToolkit.lsml");
            // Because this is an iterator, each LoadFragment call runs only when the caller
            // enumerates that far, so this stream is opened after the first one. It resolves to
            // "DocumentToolkit.Common.Metadata.DocumentToolkitPresentation.lsml".
            yield return LoadFragment("DocumentToolkitPresentation.lsml");
        }

        /// <summary>
        /// This method takes a file name and loads it as a resource.
        /// </summary>
        private Stream LoadFragment(string name)
        {
            // Get the assembly for the loader
            Assembly assembly = this.GetType().Assembly;

            // The string passed to the GetManifestResourceStream consists of the 
            // metadata namespace plus the file name.
            // Folder names in a resource name are separated by a 
            // DOT (.), NOT a BACKSLASH (\).
            string resourceName = string.Format("DocumentToolkit.Common.Metadata.{0}",name);

            // GetManifestResourceStream returns null when no embedded resource has exactly this
            // name, and that null is passed on as is. The stream is never disposed here, so it
            // stays open after it is handed to the enumerating caller.
            return assembly.GetManifestResourceStream(resourceName);
        }
    }
}
