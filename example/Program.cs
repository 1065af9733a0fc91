// Does the LightSwitch host's part: finds the model loader through MEF and reads its fragments.
using System.ComponentModel.Composition.Hosting;
using System.Text.RegularExpressions;
using Microsoft.LightSwitch.Model;

using var container = new CompositionContainer(new DirectoryCatalog(AppContext.BaseDirectory, "DocumentToolkit.Common.dll"));
var loader = container.GetExports<IModuleDefinitionLoader, IDictionary<string, object>>()
    .Single(export => (string)export.Metadata["Name"] == "DocumentToolkit").Value;
var resources = loader.GetModelResourceManager();
foreach (var fragment in loader.LoadModelFragments())
{
    using var reader = new StreamReader(fragment);
    Console.WriteLine(Regex.Replace(reader.ReadToEnd(), @"\$\((\w+)\)", match => resources.GetString(match.Groups[1].Value)));
}
