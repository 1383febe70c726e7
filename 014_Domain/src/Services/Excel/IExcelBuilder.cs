/*
 * SetFilePath returns the builder for chaining into BuildExcelResults or BuildExcelGeometry; both
 * take element Guids and return nothing.
 */
using System;
using System.Collections.Generic;

namespace Domain.Services.Excel
{
    public interface IExcelBuilder
    {
        IExcelBuilder SetFilePath(string filePath);
        void BuildExcelResults(IEnumerable<Guid> elementGuids);
        void BuildExcelGeometry(IEnumerable<Guid> elementGuids);
    }
}
