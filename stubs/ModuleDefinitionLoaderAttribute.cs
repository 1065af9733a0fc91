// Stand-in for the LightSwitch host's contract: the MEF metadata that names a model loader.
using System;
using System.ComponentModel.Composition;

namespace Microsoft.LightSwitch.Model
{
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleDefinitionLoaderAttribute : Attribute
    {
        public ModuleDefinitionLoaderAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
