/*
 * The Help > About window: product, version, company and copyright of the program, read from the
 * program assembly's attributes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace BLASTPlanSystem.Forms
{
    public partial class formAbout : Form
    {
        public formAbout()
        {
            InitializeComponent();

            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            AssemblyCompanyAttribute company = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute));
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));
            labelProduct.Text = product != null ? product.Product : string.Empty;
            labelVersion.Text = string.Format(labelVersion.Text, assembly.GetName().Version);
            labelCompany.Text = company != null ? company.Company : string.Empty;
            labelCopyright.Text = copyright != null ? copyright.Copyright : string.Empty;
        }
    }
}
