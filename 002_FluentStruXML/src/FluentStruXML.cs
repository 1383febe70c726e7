/*
 * Entry point of the fluent API. NewStruXML creates a Database with fixed header values and makes
 * it current. Every Add method then hands that current Database to a new builder, which fills in
 * one kind of entity. Each builder also receives this object, so a finished chain can come back
 * here for the next Add call. Save stamps the end time and writes the current Database to disk,
 * and RunFileWithFEMDesign can then launch an external program on the written file.
 */
using Fluent.StruXML.Bars.Section;
using Fluent.StruXML.Bars.Section.Interface;
using Fluent.StruXML.Common;
using Fluent.StruXML.ExtensionMethods;
using Fluent.StruXML.Initialize;
using Fluent.StruXML.Library;
using Fluent.StruXML.Library.LineConnection;
using Fluent.StruXML.Loads;
using Fluent.StruXML.Loads.LoadCase;
using Fluent.StruXML.Loads.LoadCombination;
using Fluent.StruXML.Materials;
using Fluent.StruXML.Shells;
using Fluent.StruXML.Shells.Panel;
using Fluent.StruXML.StructureGrid.Axis;
using Fluent.StruXML.StructureGrid.Storeys;
using Fluent.StruXML.Supports;
using Fluent.StruXML.Supports.LineSupport;
using Fluent.StruXML.Supports.LineSupport.Rigidity;
using Fluent.StruXML.Supports.PointSupport;
using Fluent.StruXML.Supports.PointSupport.Rigidity;
using Fluent.StruXML.Supports.Rigidity;
using Fluent.StruXML.Supports.SurfaceSupport;
using Fluent.StruXML.Supports.SurfaceSupport.Rigidity;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using AxisBuilder = Fluent.StruXML.StructureGrid.Axis.AxisBuilder;
using Bars = Fluent.StruXML.Bars;
using ISupportBuilder = Fluent.StruXML.Supports.ISupportBuilder;
using MaterialBuilder = Fluent.StruXML.Materials.MaterialBuilder;

namespace Fluent.StruXML
{
    public class FluentStruXML : IFluentStruXML
    {
        /// <summary>
        /// Target of every Add method and of Save. It stays null until NewStruXML runs, and
        /// AddSection reads its Sections property directly, so NewStruXML must be called first.
        /// </summary>
        Database currentDatabase;
        /// <summary>
        /// Keeps each Database created by NewStruXML. Calling NewStruXML again starts a new one,
        /// and later Add and Save calls act only on that newest entry.
        /// </summary>
        private readonly List<Database> databases = new List<Database>();
        public IGuidBuilder<ISourceSoftWareBuilder> NewStruXML()
        {
            currentDatabase = new Database();
            databases.Add(currentDatabase);
            currentDatabase.Start_time = DateTime.Now;
            currentDatabase.Struxml_version = "01.00.000";
            currentDatabase.Standard = Standardtype.EN;
            currentDatabase.End = new Empty_type();
            return new InitializeDocumentBuilder(this, databases, currentDatabase);
        }
        public IGuidBuilder<IIdBuilder<IIdIsLetterBuilder<IPrefixBuilder<IStartPointBuilder<IEndPointBuilder<IAxisBuilder>>>>>> AddAxis()
        {
            return new AxisBuilder(this, currentDatabase);
        }

        public IGuidBuilder<INameBuilder<IDimensionXBuilder<IDimensionYBuilder<IOrigoBuilder<StructureGrid.Storeys.IDirectionBuilder<IStoreyBuilder>>>>>> AddStorey()
        {
            return new StoreyBuilder(this, currentDatabase);
        }

        public INameBuilder<IGuidBuilder<IMaterialBuilder>> AddMaterial()
        {
            return new MaterialBuilder(this, currentDatabase);
        }

        public INameBuilder<IGuidBuilder<IShellBuilder>> AddShell()
        {
            return new Shells.ShellBuilder(this, currentDatabase);
        }

        public INameBuilder<IGuidBuilder<IBarBuilderFacade>> AddBar()
        {
            return new Bars.BarBuilder(this, currentDatabase);
        }

        public IGuidBuilder<INameBuilder<ILoadCaseTypeBuilder>> AddLoadCase()
        {
            return new LoadCaseBuilder(this, currentDatabase);
        }
        public IGuidBuilder<INameBuilder<ITypeBuilder<IAddLoadCaseGamma>>> AddLoadCombination()
        {
            return new LoadCombinationBuilder(this, currentDatabase);
        }

        /// <summary>
        /// Unlike the other Add methods, this one creates the Section_type itself and appends it
        /// before any setter runs. It creates the Sections wrapper and its list on first use, so
        /// the entry is in the document even if the returned chain is never finished.
        /// </summary>
        public IGuidBuilder<INameBuilder<IMaterialType>> AddSection()
        {
            if (currentDatabase.Sections == null)
            {
                currentDatabase.Sections = new DatabaseSections();
            }
            if (currentDatabase.Sections.Section == null)
            {
                currentDatabase.Sections.Section = new List<Section_type>();
            }
            var section = new Section_type
            {
                End = new Empty_type()
            };
            currentDatabase.Sections.Section.Add(section);
            return new SectionBuilder(this, section, currentDatabase);
        }
        public ITimberPanelTypeGuidBuilder AddTimberPanelType(Guid guid, string name)
        {
            return new TimberPanelTypeBuilder(this,currentDatabase, guid, name);
        }
        public ILoadBuilder AddLoad()
        {
            return new LoadBuilder(this, currentDatabase);
        }

        public ISupportBuilder AddSupport()
        {
            return new SupportBuilder(this, currentDatabase);
        }

        public IConnectionLibraryBuilder AddConnectionToLibrary()
        {
            return new ConnectionLibraryBuilder(this, currentDatabase);
        }

        public IFluentStruXML Save(string fullPath)
        {
            // End_time is set just before writing, so each Save replaces it with the time of the
            // latest write.
            currentDatabase.End_time = DateTime.Now;
            currentDatabase.Save(fullPath);
            return this;
        }

        public IFluentStruXML RunFileWithFEMDesign(string fdDirectory, string fullPath)
        {
            // With no directory given the method returns without starting anything, so it can
            // follow Save even when no program location is set.
            if (String.IsNullOrEmpty(fdDirectory))
            {
                return this;
            }
            // The executable is looked up as fd3dstruct.exe inside fdDirectory, joined with a
            // backslash. The file path is wrapped in quotes so a path with spaces arrives as one
            // argument.
            ProcessStartInfo startInfo = new ProcessStartInfo
            {
                CreateNoWindow = false,
                UseShellExecute = true,
                FileName = fdDirectory + @"\fd3dstruct.exe",
                WindowStyle = ProcessWindowStyle.Hidden,
                Arguments = "\"" + fullPath + "\""
            };
            // Up to five attempts are made. Once Process.Start returns, run becomes false and the
            // remaining iterations do nothing. Each failure waits 500 ms, so four failures then a
            // success cost about 2 seconds, and five failures end silently after about 2.5
            // seconds.
            bool run = true;
            for (int i = 0; i < 5; i++)
            {
                try
                {
                    if (run)
                    {
                        Process.Start(startInfo);
                    }
                    run = false;
                }
                catch
                {
                    Thread.Sleep(500);
                }
            }

            return this;
        }
    }
}
