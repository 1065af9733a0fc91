// Stand-in for the LightSwitch host's contract: only what DocumentToolkitLoader implements.
using System.Collections.Generic;
using System.IO;
using System.Resources;

namespace Microsoft.LightSwitch.Model
{
    public interface IModuleDefinitionLoader
    {
        ResourceManager GetModelResourceManager();

        IEnumerable<Stream> LoadModelFragments();
    }
}
