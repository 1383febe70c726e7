/*
 * Stand-alone builder that can be handed out in place of a working one: every method throws
 * LicenseNotFoundException. Settings, Add, Get and Set have no setter or initializer, so they
 * always return null. Document is a plain settable property and does not throw.
 */
using System;
using FluentPDF.Action;
using FluentPDF.Action.ToolTip;
using FluentPDF.Canvas;
using FluentPDF.Common;
using FluentPDF.File;
using FluentPDF.File.Add;
using FluentPDF.File.Get;
using FluentPDF.File.Set;
using FluentPDF.Settings;

namespace FluentPDF
{
    public class NoLicense : IPdfBuilder
    {
        public IPdfBuilder Path(string path)
        {
           // Each call creates a new LicenseNotFoundException with the default message.
           throw Exception();
        }

        public void Close()
        {
           throw Exception();
        }

        public DocumentActionAdd Document
        {
            get;
            set;
        } 
        public ISettings Settings { get; }
        public IBuilderFacade Add { get; }
        public IPdfGetBuilder Get { get; }
        public IPdfSetBuilder Set { get; }

        public ICanvasBuilderFacade ContinueCanvas()
        {
            throw Exception();
        }

        public void FlushToolTips()
        {
            throw Exception();
        }

        /// <summary>
        /// Central factory, so every member fails with the same exception type and message.
        /// </summary>
        private static Exception Exception()
        {
            return new LicenseNotFoundException();
        }

        Type IFluentInterface.GetType()
        {
            return GetType();
        }
    }
}
