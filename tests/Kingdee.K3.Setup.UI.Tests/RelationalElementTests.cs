/*
 * Tests how RelationalElement turns a product into a checkable tree of product, setup types and
 * features, and how checking spreads through dependencies and children. The shared product has its
 * setup types and features added out of their expected order, so the assertions also pin down
 * sorting, the hidden feature and the root's mixed state. Further tests cover the read-only
 * Resolve case and the exceptions for invalid additions.
 */
using System.Globalization;
using System.Threading;
using Kingdee.K3.Setup.Fx;
using Xunit;

namespace Kingdee.K3.Setup.UI.Tests
{
    public class RelationalElementTests
    {
        class Package : AbstractPackage
        {
        }

        static KDFeature Feature(string name, int display)
        {
            return new KDFeature { FeatureName = name, FeatureTitle = name + " title", Display = display };
        }

        /// <summary>
        /// B-Single is added before A-Full and F2 before F1, so the order asserted below cannot
        /// come from insertion order.
        /// </summary>
        static KDProduct Product()
        {
            var full = new SetupType { Display_Name = "A-Full", Selected = true };
            full.Features.Add(Feature("F2", 2));
            full.Features.Add(Feature("F1", 1));
            full.Features.Add(Feature("Hidden", 0));
            var single = new SetupType { Display_Name = "B-Single" };
            single.Features.Add(Feature("G", 1));

            var pack = new Package { ProductName = "Product" };
            pack.SetupTypes.Add(single);
            pack.SetupTypes.Add(full);
            var product = new KDProduct();
            product.Packages.Add(pack);
            return product;
        }

        [Fact]
        public void FreshInstallBuildsCheckedFeatureTree()
        {
            var root = Assert.Single(RelationalElement.GetSetupTypeFromProduct(Product()));
            Assert.Equal(RelationElementType.Product, root.Type);
            Assert.Equal("Product", root.Title);
            Assert.False(root.IsReadOnly);

            // A-Full comes first, as in ordinal Display_Name order; its features come as F1 then
            // F2 by Display, while Hidden, with Display 0, appears only among DependencyElements,
            // checked along with its setup type.
            var full = root.SubElements[0];
            Assert.Equal(RelationElementType.SetupType, full.Type);
            Assert.Equal("A-Full", full.Title);
            Assert.True(full.IsChecked);
            Assert.Equal(new[] { "F1 title", "F2 title" }, full.SubElements.ConvertAll(e => e.Title));
            Assert.All(full.SubElements, e => Assert.True(e.IsChecked));
            var hidden = Assert.Single(full.DependencyElements);
            Assert.Equal("Hidden", hidden.Id);
            Assert.True(hidden.IsChecked);

            // A setup type with a single feature is expected to take that feature's title and hold
            // it as a dependency; with A-Full checked and B-Single not, the root reports null, the
            // mixed state.
            var single = root.SubElements[1];
            Assert.Equal("G title", single.Title);
            Assert.False(single.IsChecked);
            Assert.Equal("G", Assert.Single(single.DependencyElements).Id);
            Assert.Null(root.IsChecked);
        }

        [Fact]
        public void ResolveMakesTheProductReadOnly()
        {
            var root = RelationalElement.GetSetupTypeFromProduct(Product(), ProcessType.Resolve)[0];
            Assert.True(root.IsReadOnly);
        }

        [Fact]
        public void CheckingFollowsDependenciesAndChildren()
        {
            // Checking a also checks its dependency b, and unchecking b unchecks a, so a is not
            // left checked without b.
            var a = new RelationalElement(false, "a", "");
            var b = new RelationalElement(false, "b", "");
            a.AddDependencyElement(b);
            a.IsChecked = true;
            Assert.True(b.IsChecked);

            b.IsChecked = false;
            Assert.False(a.IsChecked);
            Assert.False(b.IsChecked);

            var parent = new RelationalElement(false, "p", "");
            var first = new RelationalElement(false, "c1", "");
            parent.AddElement(first);
            parent.AddElement(new RelationalElement(false, "c2", ""));
            // With one of two children checked, the parent reports null rather than true or false.
            first.IsChecked = true;
            Assert.True(first.IsChecked);
            Assert.Null(parent.IsChecked);
        }

        [Fact]
        public void InvalidAdditionsThrow()
        {
            // The message check compares English text, so the UI culture is set to en-US and
            // restored in finally.
            var culture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            try
            {
                var parent = new RelationalElement();
                var ex = Assert.Throws<System.NullReferenceException>(() => parent.AddElement(null));
                Assert.Equal("The parameter cannot be null.", ex.Message);

                var child = new RelationalElement();
                parent.AddElement(child);
                // The child already has a parent, so adding it to a second one throws; adding the
                // same dependency twice also throws.
                Assert.Throws<UIException>(() => new RelationalElement().AddElement(child));

                var dependency = new RelationalElement();
                parent.AddDependencyElement(dependency);
                Assert.Throws<UIException>(() => parent.AddDependencyElement(dependency));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    }
}
