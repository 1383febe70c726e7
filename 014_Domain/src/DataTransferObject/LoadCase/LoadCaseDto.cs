/*
 * Defines a load case by name, with its duration class, its load case type and a self weight flag.
 */
using Common.DataModels;
using Domain.DataTransferObject.Enums;
using System;

namespace Domain.DataTransferObject.LoadCase
{
    public class LoadCaseDto
    {
        public Guid Guid { get; set; }
        public String Name { get; set; }
        public DurationClass DurationClass { get; set; }
        public Boolean SelfWeight { get; set; }
        public LoadCaseType LoadCaseType { get; set; }
    }
}
