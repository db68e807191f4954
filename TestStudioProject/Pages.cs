/*
 * Describes the home page of the web application under test for WebAii test steps. Pages wraps the
 * test Manager and hands out a HomePagePage bound to the active browser's Find object. Each
 * control property runs a fresh find with the element's attributes whenever it is read.
 * ExpressionDefinitions repeats the same attribute pairs as HtmlFindExpression objects, for code
 * that needs the expressions rather than the elements.
 */
using ArtOfTest.WebAii.Core;
using ArtOfTest.WebAii.TestTemplates;
using ArtOfTest.WebAii.Controls;
using ArtOfTest.WebAii.Controls.HtmlControls;

using Element = ArtOfTest.WebAii.Controls.HtmlControls.HtmlControl;
using Div = ArtOfTest.WebAii.Controls.HtmlControls.HtmlDiv;
using Span = ArtOfTest.WebAii.Controls.HtmlControls.HtmlSpan;
using Font = ArtOfTest.WebAii.Controls.HtmlControls.HtmlFont;
namespace TestStudioProject
{
    public class Pages
    {
        /// <summary>
        /// Kept only to reach the active browser each time HomePage is read.
        /// </summary>
        private Manager _manager;
        public Pages(Manager manager)
        {
            this._manager = manager;
        }
        
        public HomePagePage HomePage
        {
            get
            {
                // A new page object is built on every read, so it uses whichever browser is active
                // at that moment.
                return new HomePagePage(@"http://localhost:64000/", this._manager.ActiveBrowser.Find);
            }
        }

        public class HomePagePage
            : HtmlPage
        {
            public HomePagePage(string url, Find find) : base(url, find)
            {
            }

            /// <summary>
            /// Each field holds the same pair of attribute criteria as the matching control
            /// property below; changing one without the other makes them locate different elements.
            /// </summary>
            public class ExpressionDefinitions
            {
                public HtmlFindExpression SaveChangesLink = new HtmlFindExpression(
                        @"TextContent=Save changes",
                        @"tagname=a");
                public HtmlFindExpression IsInRoleCheckBox = new HtmlFindExpression(
                        @"id=IsInRole",
                        @"tagname=input");
                public HtmlFindExpression IsInRole1CheckBox = new HtmlFindExpression(
                        @"name=IsInRole1",
                        @"tagname=input");
                public HtmlFindExpression IsInRole2CheckBox = new HtmlFindExpression(
                        @"name=IsInRole2",
                        @"tagname=input");
                public HtmlFindExpression IsInRole3CheckBox = new HtmlFindExpression(
                        @"name=IsInRole3",
                        @"tagname=input");
                public HtmlFindExpression IsInRole4CheckBox = new HtmlFindExpression(
                        @"name=IsInRole4",
                        @"tagname=input");
            }

            #region Html Controls

            public HtmlAnchor SaveChangesLink
            {
                get
                {
                    // Get searches the page for an anchor matching both the text content and the
                    // tag name. The search repeats on every access, so no element reference is
                    // cached.
                    return Get<HtmlAnchor>("TextContent=Save changes", "tagname=a");
                }
            }
            public HtmlInputCheckBox IsInRoleCheckBox
            {
                get
                {
                    return Get<HtmlInputCheckBox>("id=IsInRole", "tagname=input");
                }
            }
            public HtmlInputCheckBox IsInRole1CheckBox
            {
                get
                {
                    // The numbered boxes are matched by their name attribute, while
                    // IsInRoleCheckBox above is matched by id.
                    return Get<HtmlInputCheckBox>("name=IsInRole1", "tagname=input");
                }
            }
            public HtmlInputCheckBox IsInRole2CheckBox
            {
                get
                {
                    return Get<HtmlInputCheckBox>("name=IsInRole2", "tagname=input");
                }
            }
            public HtmlInputCheckBox IsInRole3CheckBox
            {
                get
                {
                    return Get<HtmlInputCheckBox>("name=IsInRole3", "tagname=input");
                }
            }
            public HtmlInputCheckBox IsInRole4CheckBox
            {
                get
                {
                    return Get<HtmlInputCheckBox>("name=IsInRole4", "tagname=input");
                }
            }

            #endregion
            public ExpressionDefinitions Expressions
            {
                get
                {
                    // A fresh set of expressions is created on each read.
                    return new ExpressionDefinitions();
                }
            }
        }
    }
}
