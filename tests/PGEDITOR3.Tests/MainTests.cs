using System.Data;
using System.Linq;
using Xunit;

namespace PGEDITOR3.Tests
{
    public class MainTests
    {
        [Fact]
        public void Start_ShowsTheRunFolderAndOneRecipeRowAPattern() => Ui.Run(() =>
        {
            var main = new FormMain();
            main.Show();
            var recipe = Ui.Get<DataTable>(main, "dtSelectRecipe");
            Assert.Equal(new[] { "Gray", "W" }, recipe.AsEnumerable().Select(r => r["Name"]));
            Assert.Equal(new[] { "Gray", "W" }, main.drv.PatternNames);
        });
    }
}
