/*
 * Holds the results along one element line under one load combination. They are a list of
 * LineResultDto samples, each giving force and moment at one placement value.
 */
using Common.DataModels;
using System;
using System.Collections.Generic;

namespace Domain.DataTransferObject.FEMResult
{
    public class FEMResultDto
    {
        public Guid Guid { get; set; }
        public Guid LoadCombinationGuid { get; set; }
        public Guid ElementGuid { get; set; }
        public Int32 LineIndex { get; set; }
        public List<LineResultDto> LineResults { get; set; }
        public Double Length { get; set; }
        public Boolean MovingLocal { get; set; }


    }
}
