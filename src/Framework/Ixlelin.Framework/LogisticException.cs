/*
 * An exception that carries three strings: a name, a logistic text and a reference, each of which
 * can be read and replaced afterwards.
 */
using System;

namespace Ixlelin.Framework
{
    public class LogisticException : Exception
    {
        private string _Name = "";
        private string _Logistic = "";
        private string _Refx = "";

        /// <summary>
        /// The message joins the three parts with single spaces and is fixed here: ("A", "is
        /// wrong", "") gives "A is wrong " with a trailing space, and later property changes do not
        /// alter it.
        /// </summary>
        public LogisticException(string cName, string cLogistic, string cRefx)
            : base(cName + " " + cLogistic + " " + cRefx)
        {
            _Name = cName;
            _Logistic = cLogistic;
            _Refx = cRefx;
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Logistic
        {
            get { return _Logistic; }
            set { _Logistic = value; }
        }

        public string Refx
        {
            get { return _Refx; }
            set { _Refx = value; }
        }
    }
}
