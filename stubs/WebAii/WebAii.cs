// Stand-in for the ArtOfTest.WebAii test framework: what the coded steps and the page model call, over Chromium and Selenium.
using System;
using System.IO;
using System.Linq;
using ArtOfTest.WebAii.Controls.HtmlControls;
using ArtOfTest.WebAii.Core;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Interactions;

namespace ArtOfTest.WebAii.Core
{
    public class Manager : IDisposable
    {
        /// <summary>
        /// Headless Chromium starts at once from fixed paths, whereas WebAii's Manager takes
        /// settings and opens a browser only when asked.
        /// </summary>
        public Manager()
        {
            var options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
            options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-quic", "--no-first-run", "--disable-background-networking",
                "--disable-component-update", "--disable-sync");
            ActiveBrowser = new Browser { Driver = new ChromeDriver(ChromeDriverService.CreateDefaultService("/usr/bin/chromedriver"), options) };
            Current = this;
        }

        public static Manager Current { get; private set; }

        public Browser ActiveBrowser { get; }

        public void Dispose()
        {
            ActiveBrowser.Driver.Quit();
        }
    }

    public class Browser
    {
        public IWebDriver Driver { get; init; }

        public Find Find => new Find { Driver = Driver };
    }

    public class Find
    {
        public IWebDriver Driver { get; init; }

        // The first element of the page for which every clause key=value holds, with its index in document order.
        public T ByExpression<T>(params string[] clauses) where T : HtmlControl, new()
        {
            var elements = Driver.FindElements(By.XPath("//*"));
            for (var i = 0; i < elements.Count; i++)
            {
                var e = elements[i];
                if (clauses.Select(clause => clause.Split('=', 2)).All(pair => pair[1] == (pair[0] == "tagname" ? e.TagName
                    : pair[0] == "TextContent" ? e.GetDomProperty("textContent") : pair[0] == "TagIndex" ? i.ToString() : e.GetDomAttribute(pair[0]))))
                {
                    return new T { BaseElement = new Element { WebElement = e, AbsoluteTagIndex = i } };
                }
            }
            return null;
        }
    }

    public class Element
    {
        public IWebElement WebElement { get; init; }

        public int AbsoluteTagIndex { get; init; }
    }

    public class HtmlFindExpression
    {
        /// <summary>
        /// The clauses are ignored here, unlike in WebAii, which keeps them for finding elements.
        /// </summary>
        public HtmlFindExpression(params string[] clauses) { }
    }
}

namespace ArtOfTest.WebAii.Controls.HtmlControls
{
    public class HtmlControl
    {
        public Element BaseElement { get; init; }

        public void MouseHover()
        {
            new Actions(((IWrapsDriver)BaseElement.WebElement).WrappedDriver).MoveToElement(BaseElement.WebElement).Perform();
        }
    }

    public class HtmlInputCheckBox : HtmlControl
    {
        public void Check(bool isChecked, bool click)
        {
            // The click argument is ignored here, while WebAii uses it to choose whether click
            // events fire.
            if (BaseElement.WebElement.Selected != isChecked)
            {
                BaseElement.WebElement.Click();
            }
        }
    }

    public class HtmlAnchor : HtmlControl { }

    public class HtmlDiv : HtmlControl { }

    public class HtmlSpan : HtmlControl { }

    public class HtmlFont : HtmlControl { }
}

namespace ArtOfTest.WebAii.TestTemplates
{
    public class HtmlPage
    {
        private readonly Find _find;

        public HtmlPage(string url, Find find)
        {
            _find = find;
        }

        protected T Get<T>(params string[] clauses) where T : HtmlControl, new()
        {
            return _find.ByExpression<T>(clauses);
        }
    }
}

namespace ArtOfTest.WebAii.Design.Execution
{
    public class BaseWebAiiTest
    {
        public Manager Manager => Manager.Current;

        public Browser ActiveBrowser => Manager.ActiveBrowser;

        public StringWriter Log { get; } = new StringWriter();
    }

    public class CodedStepAttribute : Attribute
    {
        /// <summary>
        /// The description is dropped here, while WebAii keeps it on the attribute.
        /// </summary>
        public CodedStepAttribute(string description) { }
    }

    public static class ExecutionContext
    {
        public static string DeploymentDirectory { get; set; }
    }
}

namespace ArtOfTest.WebAii.Win32.Dialogs
{
    public static class Unused { }
}

namespace ArtOfTest.Common.UnitTesting
{
    public static class Assert
    {
        public static void IsNotNull(object value)
        {
            if (value == null)
            {
                throw new Exception("Assert.IsNotNull failed.");
            }
        }
    }
}
