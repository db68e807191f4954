/*
 * Checks one role check box on the home page. It finds the box by name through the shared page
 * definitions, hovers over it, then looks it up again by its absolute tag index and checks that
 * element.
 */
using ArtOfTest.WebAii.Controls;
using ArtOfTest.WebAii.Controls.HtmlControls;
using ArtOfTest.WebAii.Core;
using ArtOfTest.WebAii.Design;
using ArtOfTest.WebAii.Design.Execution;
using ArtOfTest.WebAii.Win32;
using ArtOfTest.WebAii.Win32.Dialogs;


namespace TestStudioProject
{
    public class CheckBoxTest : BaseWebAiiTest
    {
        private Pages _pages;

        public Pages Pages
        {
            get
            {
                // The Pages object is built on first use and reused by later steps of this test
                // instance.
                if (_pages == null)
                {
                    _pages = new Pages(Manager.Current);
                }
                return _pages;
            }
        }

        [CodedStep(@"Check 'IsInRoleCheckBox' to be 'True'")]
        public void CheckBoxTest_CodedStep()
        {
            int tagIndex = this.Pages.HomePage.IsInRole1CheckBox.BaseElement.AbsoluteTagIndex;
            this.Pages.HomePage.IsInRole1CheckBox.MouseHover();
            base.ActiveBrowser.Find.ByExpression<HtmlInputCheckBox>("TagIndex=" + tagIndex).Check(true, true);
        }      
    }
}
