/*
 * Two attributes turn resource keys into property-grid category and display names, reading the
 * sintez.Properties.Resources table from the assembly containing MainForm; each falls back to the
 * key itself when the lookup throws.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Resources;

namespace Sintez
{
    public class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string value)
            : base(value)
        {
        }
        protected override string GetLocalizedString(string value)
        {
            string table = "sintez.Properties.Resources";

            // A new ResourceManager is built on every lookup.
            ResourceManager categoryRM = new ResourceManager(table,
                             typeof(MainForm).Assembly);
            try
            {
                return categoryRM.GetString(value);
            }
            catch (Exception)
            {
                return value;
            }
        }
    }

    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private ResourceManager resourceManager;
        private string value;
        private string table = "sintez.Properties.Resources";

        public LocalizedDisplayNameAttribute(string val)
        {
            value = val;
            // Built once per attribute; each DisplayName read looks the key up again in the
            // current UI culture.
            resourceManager =
                new ResourceManager(table,
                    typeof(MainForm).Assembly);
        }
        public override string DisplayName
        {
            get
            {
                try
                {
                    // GetString gives null for a missing key, so ?? shows the key itself.
                    return resourceManager.GetString(value) ?? value;
                }
                catch (Exception)
                {

                    return value;
                }
            }
        }
    }
}
