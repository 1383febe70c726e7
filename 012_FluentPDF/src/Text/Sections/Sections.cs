/*
 * Keeps static state for numbering headings and building the PDF outline tree of one document at a
 * time. ResetBookMark must run first for each document: it clears the per-level text and reference
 * arrays, zeroes the counters and takes the document's root outline. AddToHeader advances the
 * counters through GetIndex and records heading text and reference per level. CreateBookMark
 * records text and, for types within the minimum index level, adds an outline item under the
 * nearest existing ancestor with a go-to action. Comparisons throughout treat a larger SectionType
 * value as a deeper level.
 */
using System;
using System.Linq;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Action;
using FluentPDF.File;
using FluentPDF.Enum;
// ReSharper disable InconsistentNaming

namespace FluentPDF.Text.Sections
{
    internal static class Sections
    {
        /// <summary>
        /// Root outline, then the latest outline item created at each level; these serve as parents
        /// for deeper items.
        /// </summary>
        private static PdfOutline documentOutLine;
        private static PdfOutline chapterBookMark;
        private static PdfOutline sectionBookMark;
        private static PdfOutline subSectionBookMark;
        private static PdfOutline sub2SectionBookMark;
        private static PdfOutline sub3SectionBookMark;
        private static PdfOutline sub4SectionBookMark;
        private static PdfOutline sub5SectionBookMark;

        /// <summary>
        /// Indexed by GetLevel, from 0 for chapters to 7; a shallower heading blanks deeper slots,
        /// so together they describe the path to the latest heading.
        /// </summary>
        private static string[] headerDocument = new string[10];
        private static string[] sectionReferences = new string[10];

        /// <summary>
        /// Per-level counters; GetIndex zeroes every deeper counter before advancing one.
        /// </summary>
        private static int sectionIndex;
        private static int subSectionIndex;
        private static int sub2SectionIndex;
        private static int sub3SectionIndex;
        private static int sub4SectionIndex;
        private static int sub5SectionIndex;
        private static int sub6SectionIndex;

        private static int ChapterIndex { get; set; }

        private static int SectionIndex
        {
            get
            {
                // Clamps to 1 and stores it, so a level skipped in the hierarchy reads as 1. For
                // example, after Chapter 1 a SubSection yields "1.1.1", and sectionIndex is now 1,
                // so the next Section becomes 1.2. ChapterIndex has no clamp, so a section before
                // any chapter reads as 0.1.
                sectionIndex = Math.Max(sectionIndex, 1);
                return sectionIndex;
            }
        }

        private static int SubSectionIndex
        {
            get
            {
                subSectionIndex = Math.Max(subSectionIndex, 1);
                return subSectionIndex;
            }
        }

        private static int Sub2SectionIndex
        {
            get
            {
                sub2SectionIndex = Math.Max(sub2SectionIndex, 1);
                return sub2SectionIndex;
            }
        }

        private static int Sub3SectionIndex
        {
            get
            {
                sub3SectionIndex = Math.Max(sub3SectionIndex, 1);
                return sub3SectionIndex;
            }
        }

        private static int Sub4SectionIndex
        {
            get
            {
                sub4SectionIndex = Math.Max(sub4SectionIndex, 1);
                return sub4SectionIndex;
            }
        }

        private static int Sub5SectionIndex
        {
            get
            {
                sub5SectionIndex = Math.Max(sub5SectionIndex, 1);
                return sub5SectionIndex;
            }
        }

        private static int Sub6SectionIndex
        {
            get
            {
                sub6SectionIndex = Math.Max(sub6SectionIndex, 1);
                return sub6SectionIndex;
            }
        }

        internal static void ResetBookMark(IPdfBuilder pdfBuilder)
        {
            // Without a document the previous document's state stays in place.
            if (pdfBuilder.Document == null) return;
            headerDocument = new string[10];
            sectionReferences = new string[10];
            documentOutLine = pdfBuilder.Document.GetPdfDocument().GetOutlines(true);
            documentOutLine.SetTitle("Document");
            chapterBookMark = sectionBookMark = subSectionBookMark = sub2SectionBookMark = sub3SectionBookMark = sub4SectionBookMark = sub5SectionBookMark = null;
            ChapterIndex = 0;
            sectionIndex = 0;
            subSectionIndex = 0;
            sub2SectionIndex = 0;
            sub3SectionIndex = 0;
            sub4SectionIndex = 0;
            sub5SectionIndex = 0;
            sub6SectionIndex = 0;
        }

        internal static void CreateBookMark(IPdfBuilder pdfBuilder, SectionType type, string sectionText, string sectionReference,
            bool hasSectionNumber)
        {
            var headerName = "";
            if (hasSectionNumber)
            {
                // GetIndexString reads the counters without advancing them, so the number shown is
                // the one produced by the last GetIndex call for these levels.
                headerName += GetIndexString((int)pdfBuilder.Settings.Section.GetMinimumSectionIndexLevel(), type) + " ";
            }

            headerName += sectionText;

            var level = GetLevel(type);
            headerDocument[level] = headerName;

            // Headings deeper than the minimum index level keep their text in headerDocument but
            // get no reference, no clearing of deeper slots and no outline item.
            if ((int)pdfBuilder.Settings.Section.GetMinimumSectionIndexLevel() < (int)type) return;

            var outlineLevel = (int) pdfBuilder.Settings.Section.GetMinimumOpenBookMarkLevel();
            sectionReferences[level] = sectionReference;
            // Blanks every deeper slot up to index 8 so stale headings from an earlier branch drop
            // out of the path.
            for (var i = level + 1; i < 9; i++)
            {
                headerDocument[i] = "";
                sectionReferences[i] = "";
            }
            CreateOutLine(outlineLevel, type, headerName)
                .AddAction(PdfAction.CreateGoTo(sectionReference));
        }

        internal static int GetLevel(SectionType type)
        {
            switch (type)
            {
                case SectionType.Sub6Section:
                    return 7;
                case SectionType.Sub5Section:
                    return 6;
                case SectionType.Sub4Section:
                    return 5;
                case SectionType.Sub3Section:
                    return 4;
                case SectionType.Sub2Section:
                    return 3;
                case SectionType.SubSection:
                    return 2;
                case SectionType.Section:
                    return 1;
                default:
                    return 0;
            }
        }

        internal static string AddToHeader(IPdfBuilder pdfBuilder, string text, string paragraphReferenceForThis,
            SectionType type, bool isSectionNumberRemoved)
        {
            var indexText = "";
            if (!isSectionNumberRemoved)
            {
                // When numbering is kept, the counters advance even if the returned string is
                // empty; GetIndex itself returns early for types deeper than the minimum level
                // without touching any counter.
                indexText = GetIndex(pdfBuilder, type);
            }
            var level = GetLevel(type);
            headerDocument[level] = indexText + text;
            sectionReferences[level] = paragraphReferenceForThis;

            for (var i = level + 1; i < 9; i++)
            {
                headerDocument[i] = "";
                sectionReferences[i] = "";
            }

            return indexText;
        }

        public static string BookMarkTreeLocation()
        {
            // Joins the non-empty levels, for example "1  Intro->1.2   Scope" after a chapter and
            // a section.
            return string.Join("->", headerDocument.Where(x => !string.IsNullOrEmpty(x)).ToList());
        }

        /// <summary>
        /// Formats the current number for type without advancing any counter.
        /// </summary>
        internal static string GetSectionIndex(IPdfBuilder pdfBuilder, string text, string paragraphReferenceForThis, SectionType type)
        {
            return GetIndexString((int) pdfBuilder.Settings.Section.GetMinimumSectionIndexLevel(), type);
        }

        /// <summary>
        /// Returns the live array, so the caller sees later changes made by AddToHeader,
        /// CreateBookMark and ResetBookMark.
        /// </summary>
        public static string[] Headers()
        {
            return headerDocument;
        }

        public static string[] HeaderReferences()
        {
            return sectionReferences;
        }

        private static string GetIndex(IPdfBuilder pdfBuilder, SectionType type)
        {
            var minimumIndexLevel = (int) pdfBuilder.Settings.Section.GetMinimumSectionIndexLevel();
            // Types deeper than the minimum index level get no number and do not consume a
            // counter.
            if (minimumIndexLevel < (int) type) return "";
            // Each step zeroes the counter of the level just below the one being tested, so
            // reaching a given type resets every deeper counter before that type's own counter is
            // incremented. A Section, for instance, zeroes the Sub6 through SubSection counters
            // and then increments sectionIndex.
            if (type == SectionType.Sub6Section)
            {
                sub6SectionIndex++;
                return GetIndexString(minimumIndexLevel, type);
            }
            sub6SectionIndex = 0;
            if (type == SectionType.Sub5Section)
            {
                sub5SectionIndex++;
                return GetIndexString(minimumIndexLevel, type);
            }
            sub5SectionIndex = 0;
            if (type == SectionType.Sub4Section)
            {
                sub4SectionIndex++;
                return GetIndexString(minimumIndexLevel, type);
            }
            sub4SectionIndex = 0;
            if (type == SectionType.Sub3Section)
            {
                sub3SectionIndex++;
                return GetIndexString(minimumIndexLevel, type);
            }
            sub3SectionIndex = 0;
            if (type == SectionType.Sub2Section)
            {
                sub2SectionIndex++;
                return GetIndexString(minimumIndexLevel, type);
            }
            sub2SectionIndex = 0;
            if (type == SectionType.SubSection)
            {
                subSectionIndex++;
                return GetIndexString(minimumIndexLevel, type);
            }
            subSectionIndex = 0;
            if (type == SectionType.Section)
            {
                sectionIndex++;
                return GetIndexString(minimumIndexLevel, type);
            }
            // Only a chapter reaches this point; every counter below it has been zeroed.
            sectionIndex = 0;
            ChapterIndex++;
            return GetIndexString(minimumIndexLevel, type);
        }


        private static string GetIndexString(int minimumLevel, SectionType type)
        {
            // Trailing spaces grow with depth, from two for a chapter up to five for the deepest
            // levels.
            if (minimumLevel < (int) type) return "";
            switch (type)
            {
                case SectionType.Chapter:
                    return $"{ChapterIndex}  ";
                case SectionType.Section:
                    return $"{ChapterIndex}.{SectionIndex}   ";
                case SectionType.SubSection:
                    return $"{ChapterIndex}.{SectionIndex}.{SubSectionIndex}    ";
                case SectionType.Sub2Section:
                    return $"{ChapterIndex}.{SectionIndex}.{SubSectionIndex}.{Sub2SectionIndex}     ";
                case SectionType.Sub3Section:
                    return $"{ChapterIndex}.{SectionIndex}.{SubSectionIndex}.{Sub2SectionIndex}.{Sub3SectionIndex}     ";
                case SectionType.Sub4Section:
                    return $"{ChapterIndex}.{SectionIndex}.{SubSectionIndex}.{Sub2SectionIndex}.{Sub3SectionIndex}.{Sub4SectionIndex}     ";
                case SectionType.Sub5Section:
                    return $"{ChapterIndex}.{SectionIndex}.{SubSectionIndex}.{Sub2SectionIndex}.{Sub3SectionIndex}.{Sub4SectionIndex}.{Sub5SectionIndex}     ";
                case SectionType.Sub6Section:
                    return $"{ChapterIndex}.{SectionIndex}.{SubSectionIndex}.{Sub2SectionIndex}.{Sub3SectionIndex}.{Sub4SectionIndex}.{Sub5SectionIndex}.{Sub6SectionIndex}     ";
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        private static PdfOutline CreateOutLine(int bookMarkOpenLevel, SectionType type, string sectionText)
        {
            // Drops stored items at the new type's level and deeper, so a later deeper heading
            // cannot attach under an item from the previous branch.
            ResetLowerLevelOutLine(type);
            var pdfOutline = GetParentOutLine(type)?.AddOutline(sectionText);
            switch (type)
            {
                case SectionType.Chapter:
                    chapterBookMark = pdfOutline;
                    break;
                case SectionType.Section:
                    sectionBookMark = pdfOutline;
                    break;
                case SectionType.SubSection:
                    subSectionBookMark = pdfOutline;
                    break;
                case SectionType.Sub2Section:
                    sub2SectionBookMark = pdfOutline;
                    break;
                case SectionType.Sub3Section:
                    sub3SectionBookMark = pdfOutline;
                    break;
                case SectionType.Sub4Section:
                    sub4SectionBookMark = pdfOutline;
                    break;
                case SectionType.Sub5Section:
                    sub5SectionBookMark = pdfOutline;
                    break;
                // No level can nest below Sub6Section, so its item is not stored as a parent.
                case SectionType.Sub6Section:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }

            // Items whose type value is at or beyond the open level start collapsed, so only
            // shallower levels show expanded.
            if (bookMarkOpenLevel <= (int) type)
            {
                pdfOutline.SetOpen(false);
            }
            return pdfOutline;
        }

        private static PdfOutline GetParentOutLine(SectionType type)
        {
            // Walks from the deepest possible parent upward and takes the first stored item. For
            // example, a Sub2Section after a chapter with no section or subsection attaches to the
            // chapter, and to the root if no chapter exists.
            if ((int) SectionType.Sub6Section <= (int) type && sub5SectionBookMark != null) return sub5SectionBookMark;
            if ((int) SectionType.Sub5Section <= (int) type && sub4SectionBookMark != null) return sub4SectionBookMark;
            if ((int) SectionType.Sub4Section <= (int) type && sub3SectionBookMark != null) return sub3SectionBookMark;
            if ((int) SectionType.Sub3Section <= (int) type && sub2SectionBookMark != null) return sub2SectionBookMark;
            if ((int) SectionType.Sub2Section <= (int) type && subSectionBookMark != null) return subSectionBookMark;
            if ((int) SectionType.SubSection <= (int) type && sectionBookMark != null) return sectionBookMark;
            if ((int) SectionType.Section <= (int) type && chapterBookMark != null) return chapterBookMark;
            return documentOutLine;
        }

        private static void ResetLowerLevelOutLine(SectionType type)
        {
            // Chapter bookmarks are never cleared here; CreateOutLine overwrites that field for
            // each new chapter.
            if ((int) type < (int) SectionType.Sub6Section) sub5SectionBookMark = null;
            if ((int) type < (int) SectionType.Sub5Section) sub4SectionBookMark = null;
            if ((int) type < (int) SectionType.Sub4Section) sub3SectionBookMark = null;
            if ((int) type < (int) SectionType.Sub3Section) sub2SectionBookMark = null;
            if ((int) type < (int) SectionType.Sub2Section) subSectionBookMark = null;
            if ((int) type < (int) SectionType.SubSection) sectionBookMark = null;
        }
    }
}
