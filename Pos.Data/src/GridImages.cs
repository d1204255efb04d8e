/*
 * Defines a named, numbered image entry and a fixed, static list of eighteen such entries that
 * each of the GridImages lookups searches. Each named property and FindByName do a linear,
 * case-sensitive search of that one shared list by name. When no entry matches, the lookup returns
 * null. No call order is needed, because the list is built when the class is first used.
 */
namespace Pos.Data
{
    using Pos.Data.Properties;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Pairs an image with a lookup name and an integer tag, all fixed at construction and
    /// read-only afterwards.
    /// </summary>
    public class cImage
    {
        private System.Drawing.Image _Image;
        private string _Name;
        private int _Tag;

        public cImage(string Name, System.Drawing.Image Image, int Tag)
        {
            this._Image = Image;
            this._Name = Name;
            this._Tag = Tag;
        }

        /// <summary>
        /// Returns a predicate that captures Name and compares it with each entry's own name using
        /// string.Equals, so the match is exact and case-sensitive: "cancel" does not find
        /// "Cancel".
        /// </summary>
        public static Predicate<cImage> FindByName(string Name)
        {
            return image => image._Name.Equals(Name);
        }

        public System.Drawing.Image Image
        {
            get
            {
                return this._Image;
            }
        }

        public string Name
        {
            get
            {
                return this._Name;
            }
        }

        public int Tag
        {
            get
            {
                return this._Tag;
            }
        }
    }

    public static class GridImages
    {
        /// <summary>
        /// Each entry's tag equals its position in the list, from None = 0 to Right = 17, and each
        /// name equals the property that looks it up. Renaming an entry here without changing the
        /// matching property string makes that property return null.
        /// </summary>
        private static List<cImage> _images = new List<cImage> { new cImage("None", Resource.None, 0), new cImage("GroupCall", Resource.GroupCall, 1), new cImage("GroupShipment", Resource.GroupShipment, 2), new cImage("Package", Resource.Package, 3), new cImage("ForToday", Resource.ForToday, 4), new cImage("Check_G", Resource.Check_G, 5), new cImage("Check_R", Resource.Check_R, 6), new cImage("RetDoc", Resource.RetDoc, 7), new cImage("RetShipment", Resource.RetShipment, 8), new cImage("NoWay", Resource.NoWay, 9), new cImage("Cancel", Resource.Cancel, 10), new cImage("Lock", Resource.Lock, 11), new cImage("Warning", Resource.Warning, 12), new cImage("Question", Resource.Question, 13), new cImage("Info", Resource.Info, 14), new cImage("First", Resource.First, 15), new cImage("Second", Resource.Second, 16), new cImage("Right", Resource.Right, 17) };

        public static cImage Cancel
        {
            get
            {
                // List.Find returns the first entry whose name matches, or null when none does.
                // Every named property below works the same way.
                return _images.Find(cImage.FindByName("Cancel"));
            }
        }

        public static cImage Check_G
        {
            get
            {
                return _images.Find(cImage.FindByName("Check_G"));
            }
        }

        public static cImage Check_R
        {
            get
            {
                return _images.Find(cImage.FindByName("Check_R"));
            }
        }

        public static cImage First
        {
            get
            {
                return _images.Find(cImage.FindByName("First"));
            }
        }

        /// <summary>
        /// Returns the shared list itself, not a copy, so any entry a caller adds, removes or
        /// reorders changes what every later lookup and tag position sees.
        /// </summary>
        public static List<cImage> GetAllImages()
        {
            return _images;
        }

        /// <summary>
        /// Lets callers look up an image by a name held in data; an unknown or differently cased
        /// name gives null instead of throwing.
        /// </summary>
        public static cImage FindByName(string Name)
        {
            return _images.Find(cImage.FindByName(Name));
        }

        public static cImage ForToday
        {
            get
            {
                return _images.Find(cImage.FindByName("ForToday"));
            }
        }

        public static cImage GroupCall
        {
            get
            {
                return _images.Find(cImage.FindByName("GroupCall"));
            }
        }

        public static cImage GroupShipment
        {
            get
            {
                return _images.Find(cImage.FindByName("GroupShipment"));
            }
        }

        public static cImage Info
        {
            get
            {
                return _images.Find(cImage.FindByName("Info"));
            }
        }

        public static cImage Lock
        {
            get
            {
                return _images.Find(cImage.FindByName("Lock"));
            }
        }

        public static cImage None
        {
            get
            {
                return _images.Find(cImage.FindByName("None"));
            }
        }

        public static cImage NoWay
        {
            get
            {
                return _images.Find(cImage.FindByName("NoWay"));
            }
        }

        public static cImage Package
        {
            get
            {
                return _images.Find(cImage.FindByName("Package"));
            }
        }

        public static cImage Question
        {
            get
            {
                return _images.Find(cImage.FindByName("Question"));
            }
        }

        public static cImage Right
        {
            get
            {
                return _images.Find(cImage.FindByName("Right"));
            }
        }

        public static cImage RetDoc
        {
            get
            {
                return _images.Find(cImage.FindByName("RetDoc"));
            }
        }

        public static cImage RetShipment
        {
            get
            {
                return _images.Find(cImage.FindByName("RetShipment"));
            }
        }

        public static cImage Second
        {
            get
            {
                return _images.Find(cImage.FindByName("Second"));
            }
        }

        public static cImage Warning
        {
            get
            {
                return _images.Find(cImage.FindByName("Warning"));
            }
        }
    }
}
