/*
 * Tests the DocumentToolkit model loader the way the host finds it. A MEF catalog over
 * DocumentToolkit.Common.dll in the base directory supplies the single IModuleDefinitionLoader
 * export whose Name metadata is "DocumentToolkit". LoadFragments parses each stream the loader
 * yields into an XDocument and disposes that stream. One test checks the order and contents of the
 * fragments. The other checks that each $(Name) placeholder in them resolves through the loader's
 * resource manager.
 */
using System.ComponentModel.Composition.Hosting;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.LightSwitch.Model;
using Xunit;

public class LoaderTests
{
    /// <summary>
    /// Elements are looked up in this namespace, so a fragment using another one makes Element
    /// return null and the test fail.
    /// </summary>
    static readonly XNamespace Model = "http://schemas.microsoft.com/LightSwitch/2010/xaml/model";

    // As the host joins it: the IModuleDefinitionLoader export named DocumentToolkit, found through MEF.
    static IModuleDefinitionLoader FindLoader()
    {
        var container = new CompositionContainer(new DirectoryCatalog(AppContext.BaseDirectory, "DocumentToolkit.Common.dll"));
        return container.GetExports<IModuleDefinitionLoader, IDictionary<string, object>>()
            .Single(export => (string)export.Metadata["Name"] == "DocumentToolkit").Value;
    }

    static List<XDocument> LoadFragments(IModuleDefinitionLoader loader)
    {
        var fragments = new List<XDocument>();
        // Streams are parsed in the order the loader yields them, so list order matches the
        // loader's order, which the first test relies on.
        foreach (var stream in loader.LoadModelFragments())
            using (stream)
                fragments.Add(XDocument.Load(stream));
        return fragments;
    }

    [Fact]
    public void HostLoadsModuleThenDocumentViewerControl()
    {
        var fragments = LoadFragments(FindLoader());

        Assert.Equal(2, fragments.Count);
        Assert.Equal("DocumentToolkit", (string)fragments[0].Root.Element(Model + "Module").Attribute("Name"));
        var control = fragments[1].Root.Element(Model + "Control");
        Assert.Equal("DocumentViewer", (string)control.Attribute("Name"));
        Assert.Equal(new[] { "LicenseKey", "ZoomFactor" },
            control.Descendants(Model + "ControlProperty").Select(property => (string)property.Attribute("Name")));
    }

    [Fact]
    public void EveryDisplayNameResolvesThroughTheResourceManager()
    {
        var loader = FindLoader();
        var resources = loader.GetModelResourceManager();
        // Placeholders are matched in the serialized XML, so $(DocumentViewer_ZoomFactor_FitPage)
        // yields DocumentViewer_ZoomFactor_FitPage, and repeated names are each counted toward the
        // 19.
        var names = LoadFragments(loader).SelectMany(fragment => Regex.Matches(fragment.ToString(), @"\$\((\w+)\)"))
            .Select(match => match.Groups[1].Value).ToList();

        Assert.Equal(19, names.Count);
        Assert.All(names, name => Assert.False(string.IsNullOrEmpty(resources.GetString(name)), name));
        Assert.Equal("Fit Page", resources.GetString("DocumentViewer_ZoomFactor_FitPage"));
        Assert.Equal("The license key for your DocumentViewer.", resources.GetString("DocumentViewer_LicenseKey_Description"));
    }
}
