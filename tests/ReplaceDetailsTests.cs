/*
 * Checks FeatureList: only some product and feature pairs get the product as a prefix, so Chart
 * with Tooltip gives ChartTooltip while Grid keeps Tooltip.
 */
using MVCProjectWiardBase;
using Xunit;

namespace MVCProjectWizard.Tests
{
    public class ReplaceDetailsTests
    {
        [Theory]
        [InlineData("Chart", "Tooltip", "ChartTooltip")]
        [InlineData("Grid", "Tooltip", "Tooltip")]
        [InlineData("Chart", "Paging", "Paging")]
        public void OnlyListedProductsPrefixListedFeatures(string product, string feature, string expected)
        {
            Assert.Equal(expected, new ReplaceDetails().FeatureList(product, feature));
        }
    }
}
