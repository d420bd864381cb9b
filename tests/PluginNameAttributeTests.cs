/*
 * Checks that a class's plugin name reads back by reflection, also from a derived class.
 */
using System;
using Calcs;
using Xunit;

namespace Tests
{
    public class PluginNameAttributeTests
    {
        [PluginName("Beam check")]
        private class NamedPlugin
        {
        }

        /// <summary>
        /// Has no attribute of its own.
        /// </summary>
        private class DerivedPlugin : NamedPlugin
        {
        }

        [Fact]
        public void NameIsReadBackFromTheClassAndInheritedByDerivedClasses()
        {
            foreach (Type type in new[] { typeof(NamedPlugin), typeof(DerivedPlugin) })
            {
                // This overload searches base classes too, which DerivedPlugin relies on.
                var attribute = (PluginNameAttribute)Attribute.GetCustomAttribute(type, typeof(PluginNameAttribute));
                Assert.Equal("Beam check", attribute.Name);
            }
        }
    }
}
