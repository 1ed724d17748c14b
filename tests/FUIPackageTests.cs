/*
 * Loads the UI package, builds the main panel from it and walks every public field the generated
 * class declares, recursing into child FUI components. Any object the package lacks, or gives with
 * the wrong type, is listed by its path. A count of more than 300 fields guards against a walk
 * that reaches almost nothing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ETHotfix.HotFixPack;
using FairyGUI;
using Xunit;

namespace ETHotfix.Tests
{
    // The UI package: res/UI/HotFixPack.xml gives every object the generated FUI classes look up.
    public class FUIPackageTests
    {
        [Fact]
        public void MainPanel_FromPackage_SetsEveryFieldOfItsDeclaredKind()
        {
            try
            {
                UIPackage.AddPackage(FUIPackage.HotFixPack);
                FUIMainPanel mainPanel = FUIMainPanel.CreateInstance();

                List<string> missing = new List<string>();
                int checkedFields = Check(mainPanel, "MainPanel", missing);

                Assert.Empty(missing);
                Assert.True(checkedFields > 300, "fields checked: " + checkedFields);

                mainPanel.Dispose();
            }
            finally
            {
                Game.Close();
            }
        }

        // Every public field declared by a generated FUI class is set and of its declared type; FUI fields recursively.
        private static int Check(FUI ui, string path, List<string> missing)
        {
            int count = 0;
            // DeclaredOnly keeps inherited fields out. Each field counts once, and a child's own
            // count is added, so the total covers the whole tree.
            foreach (FieldInfo field in ui.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                count++;
                object value = field.GetValue(ui);
                string fieldPath = path + "/" + field.Name;
                // A null or wrongly typed field is recorded as its path plus declared type, and is
                // not walked into.
                if (value == null || !field.FieldType.IsInstanceOfType(value))
                {
                    missing.Add(fieldPath + " (" + field.FieldType.Name + ")");
                    continue;
                }
                if (value is FUI child)
                {
                    count += Check(child, fieldPath, missing);
                }
            }
            return count;
        }
    }
}
