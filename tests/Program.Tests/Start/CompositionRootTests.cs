/*
 * Both tests call TheProgram.Start first so the container is wired. The first loads each listed
 * assembly, closes IoC.GetAll over every interface it declares and counts the instances returned,
 * failing with the interface's name if resolving one throws. The second saves one small Project as
 * a scrambled compressed file and as plain JSON, checks the scrambler each file carries, and reads
 * both back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.FileManagement;
using Common.InversionOfControl.Base;
using Xunit;

namespace Program.Tests.Start
{
    /// <summary>
    /// The start: everything the composition root binds can be built, and the file manager the
    /// project files go through writes and reads both of its formats.
    /// </summary>
    [Collection("IoC")]
    public class CompositionRootTests
    {
        private static readonly string[] ProgramAssemblies =
            { "Common", "Domain", "PREFAB", "PribeDex.Eyeshot", "FlexLicenseHandler", "WebLicenseHandler.Services" };

        /// <summary>
        /// A ReflectionTypeLoadException still carries the types that did load, with nulls for
        /// those that failed, so one unloadable type does not hide the rest of the assembly's
        /// interfaces.
        /// </summary>
        private static IEnumerable<Type> Interfaces(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            // Interfaces with open generic parameters are skipped, since GetAll needs a concrete
            // type argument.
            return types.Where(t => t.IsInterface && !t.ContainsGenericParameters);
        }

        [Fact]
        public void EveryBoundInterfaceResolves()
        {
            TheProgram.Start();
            // GetAll is generic, so it is taken once by reflection and closed over each interface
            // in the loop.
            var getAll = typeof(IoC).GetMethod(nameof(IoC.GetAll));
            var resolved = 0;

            foreach (var service in ProgramAssemblies.SelectMany(name => Interfaces(Assembly.Load(name))))
            {
                try
                {
                    // Invoke wraps anything the container throws in a TargetInvocationException,
                    // caught below, whose inner exception holds the container's message.
                    resolved += ((System.Collections.IEnumerable)getAll.MakeGenericMethod(service).Invoke(null, null)).Cast<object>().Count();
                }
                catch (TargetInvocationException e)
                {
                    Assert.Fail($"{service.FullName} does not resolve: {e.InnerException?.Message}");
                }
            }

            // The loop alone would pass if every interface resolved to no instance; the count
            // makes sure real bindings were built.
            Assert.True(resolved >= 20, $"only {resolved} bound services resolved");
        }

        /// <summary>
        /// A plain two-property shape, enough to round-trip a string and a list through both file
        /// formats.
        /// </summary>
        public class Project
        {
            public string Name { get; set; }
            public List<double> Levels { get; set; }
        }

        [Fact]
        public void FileManagerReadsBackACompressedAndAPlainJsonFile()
        {
            var folder = TheProgram.Start();
            var fileManager = IoC.Get<IFileManager>();
            var project = new Project { Name = "Hall B", Levels = new List<double> { 0, 3.6, 7.2 } };
            var compressed = Path.Combine(folder, "hall.pfp");
            var plain = Path.Combine(folder, "hall.json");

            // The third argument is the scrambler written into the file; GetScrambler reads the
            // same string back, and the plain JSON file gives an empty one.
            fileManager.CompressFile(compressed, project, "cd365a15-061b-468d-9175-f88b4f3e78a9");
            fileManager.WriteToJsonFile(plain, project);

            Assert.Equal("cd365a15-061b-468d-9175-f88b4f3e78a9", FileCompressor.GetScrambler(compressed));
            Assert.Equal("", FileCompressor.GetScrambler(plain));
            Assert.Equal(project.Levels, fileManager.ReadCompressedFile(compressed, new Project()).Levels);
            Assert.Equal("Hall B", fileManager.ReadFromJsonFile(plain, new Project()).Name);
            // A file that does not exist reads as null rather than throwing.
            Assert.Null(fileManager.ReadFromJsonFile(Path.Combine(folder, "missing.json"), new Project()));
        }
    }
}
