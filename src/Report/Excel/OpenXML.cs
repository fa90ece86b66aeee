/*
 * Builds a one-sheet .xlsx menu report from products grouped by hierarchy path and shows the
 * outcome in a message box. CreateReport fills a SheetData with fixed heading rows and a column
 * header on row 9. For each group it then adds a title row, followed by one row per dish holding
 * name, composition, nutrition, description, yield and price. It hands that SheetData to
 * CreateSpreadsheetWorkbook, which wraps it in a workbook package, adds merges for the heading
 * rows, a stylesheet and column widths, and writes the file. The StyleIndex values CreateReport
 * uses are positions in the CellFormats list built by CreateSpreadsheetWorkbook, so the two
 * methods must change together.
 */
using Common.Logging;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Resto.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using LormeDor.Plugin.Back.Excel.Excel;

namespace LormeDor.Plugin.Back.Report.Excel
{
    ///<summary>
    /// Class for create OpenXML file.
    ///</summary>
    public class OpenXML
    {
        ///<summary>
        /// Create spreadsheet workbook.
        ///</summary>
        public static bool CreateSpreadsheetWorkbook(string fileFullName, string sheetName, SheetData mySheetData, ref string errorString)
        {
            // Any exception while building or writing the package is caught below, so callers see
            // only the boolean result and the text appended to errorString.
            try
            {
                Logger.Info("Creating file and save there data.", '-');

                // The using block disposes the package even when a later step throws. Inside it
                // the file is built in this order: workbook, worksheet, merges, styles, columns,
                // sheet registration.
                using (SpreadsheetDocument spreadsheetDocument = SpreadsheetDocument.Create(fileFullName, SpreadsheetDocumentType.Workbook))
                {
                    #region create excel spred sheat for see in reader

                    // The workbook part and its empty Workbook root must exist before the
                    // worksheet and styles parts can be added under it.
                    WorkbookPart workbookPart = spreadsheetDocument.AddWorkbookPart();
                    workbookPart.Workbook = new Workbook();

                    WorksheetPart newWorksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                    // At first the worksheet's only child is the SheetData from CreateReport.
                    // Merges and columns are inserted around it later, in the positions the
                    // spreadsheet schema requires.
                    newWorksheetPart.Worksheet = new Worksheet(mySheetData);

                    // The Sheets container is added now, but the Sheet entry built below is
                    // appended only near the end, after styles and columns are in place.
                    Sheets sheets = spreadsheetDocument.WorkbookPart.Workbook.AppendChild(new Sheets());

                    // Id is the relationship id that links this entry to the worksheet part.
                    // SheetId is fixed at 1 because only this one sheet is created here.
                    Sheet sheet = new Sheet()
                    {
                        Id = spreadsheetDocument.WorkbookPart.GetIdOfPart(newWorksheetPart),
                        SheetId = 1,
                        Name = sheetName
                    };

                    #region Настройки слияния строк для шапки

                    // Merges span columns A to C for heading rows 1–3 and 5–7, matching the
                    // heading cells CreateReport writes into column A. Rows 4 and 8 stay blank and
                    // column D stays separate. The schema puts mergeCells after sheetData in a
                    // worksheet, which is why the element is inserted right after the SheetData
                    // element below.
                    MergeCells mergeCells = new MergeCells();

                    mergeCells.Append(new MergeCell()
                    {
                        Reference = new StringValue("A1:C1")
                    });

                    mergeCells.Append(new MergeCell()
                    {
                        Reference = new StringValue("A2:C2")
                    });

                    mergeCells.Append(new MergeCell()
                    {
                        Reference = new StringValue("A3:C3")
                    });

                    mergeCells.Append(new MergeCell()
                    {
                        Reference = new StringValue("A5:C5")
                    });

                    mergeCells.Append(new MergeCell()
                    {
                        Reference = new StringValue("A6:C6")
                    });

                    mergeCells.Append(new MergeCell()
                    {
                        Reference = new StringValue("A7:C7")
                    });

                    //Необходимо добавить элемент в исходный xml, до этого момента мы работали с копие
                    //данного объекта, при присвоении worksheet.MergeCells = mergeCells странная ошибка.
                    // создаётся объект, который нельзя вставить и xmlns="" обнуляется.
                    //Похоже, объект можно вставить только путём дополнения имеющегося.???
                    newWorksheetPart.Worksheet.InsertAfter(mergeCells, newWorksheetPart.Worksheet.Elements<SheetData>().First());

                    #endregion Настройки слияния строк для шапки

                    // The stylesheet lives in its own part under the workbook. Cells refer to its
                    // CellFormats by zero-based StyleIndex.
                    WorkbookStylesPart stylesPart = spreadsheetDocument.WorkbookPart.AddNewPart<WorkbookStylesPart>();
                    Stylesheet stylesheet = new Stylesheet();

                    // ---- Parts of the stylesheet ----
                    // Font part
                    Font defaultFontStyle = new Font();
                    Italic defaultItalicFontStyle = new Italic();
                    Bold defaultBoldFontStyle = new Bold();

                    // Font 0 is bold and italic; the centered format selects it with FontId 0.
                    defaultFontStyle.Append(defaultBoldFontStyle);
                    defaultFontStyle.Append(defaultItalicFontStyle);

                    // Fonts 1 and 2 are italic only. They are used by the wrapped left-top format
                    // and the right-aligned format respectively.
                    Font defaultFont = new Font();
                    Italic defaultFontItalic = new Italic();

                    defaultFont.Append(defaultFontItalic);

                    Font defaultFont2 = new Font();
                    Italic defaultFontItalic2 = new Italic();

                    defaultFont2.Append(defaultFontItalic2);

                    // The order of appending sets the font ids: 0 is bold italic, 1 and 2 are
                    // italic.
                    Fonts fonts = new Fonts();
                    fonts.Append(defaultFontStyle);
                    fonts.Append(defaultFont);
                    fonts.Append(defaultFont2);

                    // Fill part
                    Fill fill = new Fill();
                    // A single empty fill and, below, a single empty border give id 0 for the
                    // FillId and BorderId of the default format.
                    Fills fills = new Fills();
                    fills.Append(fill);

                    // Border part
                    Border borders = new Border();
                    Borders defaultBorders = new Borders();
                    defaultBorders.Append(borders);

                    // Cell format part
                    CellFormat defaultCellFormat = new CellFormat()
                    {
                        FormatId = 0,
                        FillId = 0,
                        BorderId = 0
                    };

                    Alignment leftTopAlignment = new Alignment()
                    {
                        Horizontal = HorizontalAlignmentValues.Left,
                        Vertical = VerticalAlignmentValues.Top,
                        WrapText = true
                    };
                    // Style 1, used for dish rows, is left and top aligned with wrapping. This
                    // lets the newline-separated name, composition and nutrition lines show as
                    // separate lines inside one cell.
                    CellFormat leftTopCellFormat = new CellFormat(leftTopAlignment)
                    {
                        FontId = 1
                    };

                    // Style 2 is centered with the bold italic font. It is used for the menu, date
                    // and price-category headings and for group title rows.
                    CellFormat centerCellFormat = new CellFormat
                    {
                        Alignment = new Alignment
                        {
                            Horizontal = HorizontalAlignmentValues.Center
                        },
                        FontId = 0
                    };

                    // Style 3 is right aligned and italic, used for the organization, department
                    // and approval lines at the top.
                    CellFormat rightCellFormat = new CellFormat
                    {
                        Alignment = new Alignment
                        {
                            Horizontal = HorizontalAlignmentValues.Right
                        },
                        FontId = 2
                    };

                    // This order fixes the StyleIndex values CreateReport uses: 0 default (column
                    // headers), 1 left-top wrap, 2 centered, 3 right aligned.
                    CellFormats cellFormats = new CellFormats();
                    cellFormats.Append(defaultCellFormat);
                    cellFormats.Append(leftTopCellFormat);
                    cellFormats.Append(centerCellFormat);
                    cellFormats.Append(rightCellFormat);

                    // ---- Append parts to sheet format ----
                    stylesheet.Append(fonts);
                    // Parts are appended in schema order: fonts, then fills, then borders, then
                    // cell formats.
                    stylesheet.Append(fills);
                    stylesheet.Append(defaultBorders);
                    stylesheet.Append(cellFormats);

                    // ---- Applay style to excel word book workbook part ----
                    stylesPart.Stylesheet = stylesheet;
                    // Saving writes the stylesheet XML into its part.
                    stylesPart.Stylesheet.Save();

                    // The worksheet was built from SheetData and MergeCells only, so no Columns
                    // element exists yet and a new one is made and inserted. The lookup would
                    // reuse an existing Columns element if one were present.
                    Columns excelColumns = newWorksheetPart.Worksheet.GetFirstChild<Columns>();
                    bool needToInsertColumnsReference = false;
                    if (excelColumns == null)
                    {
                        excelColumns = new Columns();
                        needToInsertColumnsReference = true;
                    }

                    // Widths for columns A to D are 45, 22, 18 and 15 character units, and
                    // CustomWidth marks them as set explicitly. Column A is widest because it
                    // holds the multi-line dish text.
                    excelColumns.Append(new Column()
                    {
                        Min = 1, Max = 1,
                        Width = 45.0,
                        CustomWidth = true
                    });

                    excelColumns.Append(new Column()
                    {
                        Min = 2,
                        Max = 2,
                        Width = 22.0,
                        CustomWidth = true
                    });

                    excelColumns.Append(new Column()
                    {
                        Min = 3,
                        Max = 3,
                        Width = 18.0,
                        CustomWidth = true
                    });

                    excelColumns.Append(new Column()
                    {
                        Min = 4,
                        Max = 4,
                        Width = 15.0,
                        CustomWidth = true
                    });

                    // Columns go at position 0 because the schema requires cols to come before
                    // sheetData in a worksheet.
                    if (needToInsertColumnsReference)
                    {
                        //Можно так делать(вставлять в xml элементы), иначе будет ошибка при открытии файла
                        newWorksheetPart.Worksheet.InsertAt(excelColumns, 0);
                    }

                    // Registering the sheet last means the workbook points to a fully built
                    // worksheet part.
                    sheets.Append(sheet);

                    // Workbook.Save writes the workbook XML, including the Sheets entry, into its
                    // part.
                    spreadsheetDocument.WorkbookPart.Workbook.Save();
                    spreadsheetDocument.Close();

                    #endregion create excel spred sheat for see in reader
                }

                Logger.Info("File created.");
                return true;
            }
            catch (Exception e)
            {
                // The exception message is appended directly after whatever text the caller passed
                // in, with no separator, and the combined text is logged.
                errorString += e.Message;
                Logger.Error(errorString);
                return false;
            }
        }

        /// <summary>
        /// Each dictionary key pairs a dish with its yield text, and each value lists the dish's
        /// components. The method builds all rows in memory, writes the file through
        /// CreateSpreadsheetWorkbook, then reports success or failure in a dialog.
        /// </summary>
        public static async Task CreateReport(string fileFullName, Dictionary<KeyValuePair<Product, string>, List<Product>> products)
        {
            // The short delay makes the method return an incomplete Task to its caller before the
            // sheet is built; everything after it runs as the continuation.
            await Task.Delay(10);
            Logger.NewLineFromSymbol('=');
            Logger.Info($"Try to create report file");

            // CreateSpreadsheetWorkbook appends any exception message to this text, so the failure
            // dialog shows the prefix followed by the message.
            string errorString = "ERROR";

            Logger.Info("Creating sheet data info.", '-');

            SheetData mySheetData = new SheetData();

            //Create first row for info
            (string departmentName, string serverName) departmentInfo = DepartamentInfoHelper.GetServerInfo();

            // Heading rows 1–3 put the organization (taken from serverName), the department name
            // and an approval line with 40 underscores into column A, using right-aligned style 3.
            // CreateSpreadsheetWorkbook merges each of these rows across A:C.
            Row firstRow = new Row
            {
                RowIndex = 1
            };
            firstRow.Append(new Cell()
            {
                StyleIndex = 3,
                CellReference = "A1",
                CellValue = new CellValue($"Организация: {departmentInfo.serverName}"),
                DataType = CellValues.String
            });

            mySheetData.Append(firstRow);

            Row secondRow = new Row
            {
                RowIndex = 2
            };
            secondRow.Append(new Cell()
            {
                StyleIndex = 3,
                CellReference = "A2",
                CellValue = new CellValue($"Структурное подразделение: {departmentInfo.departmentName}"),
                DataType = CellValues.String
            });

            mySheetData.Append(secondRow);

            Row thirdRow = new Row
            {
                RowIndex = 3
            };
            thirdRow.Append(new Cell()
            {
                StyleIndex = 3,
                CellReference = "A3",
                CellValue = new CellValue($"Утверждаю  {new string('_', 40)}"),
                DataType = CellValues.String
            });

            mySheetData.Append(thirdRow);

            // Row indices jump from 3 to 5 and from 7 to 9, leaving rows 4 and 8 empty as spacers.
            // Each RowIndex must match the number in its cells' CellReference.
            Row forthRow = new Row
            {
                RowIndex = 5
            };
            forthRow.Append(new Cell()
            {
                StyleIndex = 2,
                CellReference = "A5",
                CellValue = new CellValue("МЕНЮ"),
                DataType = CellValues.String
            });

            mySheetData.Append(forthRow);

            Row fiveRow = new Row
            {
                RowIndex = 6
            };
            // The date uses the current culture's short date pattern "d" and is stored as text.
            fiveRow.Append(new Cell()
            {
                StyleIndex = 2,
                CellReference = "A6",
                CellValue = new CellValue($"{DateTime.Today:d}"),
                DataType = CellValues.String
            });

            mySheetData.Append(fiveRow);

            Row sixRow = new Row
            {
                RowIndex = 7
            };
            sixRow.Append(new Cell()
            {
                StyleIndex = 2,
                CellReference = "A7",
                CellValue = new CellValue("Для всех ценовых категорий покупателей"),
                DataType = CellValues.String
            });

            mySheetData.Append(sixRow);

            // Row 9 holds the column headers for A to D, using default style 0.
            Row sevenRow = new Row
            {
                RowIndex = 9
            };

            // Add a new Excel Cell to our Row 
            Cell dishCell = new Cell()
            {
                StyleIndex = 0,
                CellReference = "A9",
                CellValue = new CellValue("Наименование блюда"),
                DataType = CellValues.String
            };
            sevenRow.Append(dishCell);

            Cell prepareMethodCell = new Cell()
            {
                StyleIndex = 0,
                CellReference = "B9",
                CellValue = new CellValue("Способ пригтовления"),
                DataType = CellValues.String
            };
            sevenRow.Append(prepareMethodCell);

            Cell yieldCell = new Cell()
            {
                StyleIndex = 0,
                CellReference = "C9",
                CellValue = new CellValue("Выход блюда"),
                DataType = CellValues.String
            };
            sevenRow.Append(yieldCell);

            Cell priceCell = new Cell()
            {
                StyleIndex = 0,
                CellReference = "D9",
                CellValue = new CellValue("Цена, р."),
                DataType = CellValues.String
            };
            sevenRow.Append(priceCell);

            mySheetData.Append(sevenRow);

            // index holds the last row written and is incremented before each new row, so the
            // first group title lands on row 10.
            uint index = 9;

            // Dishes are grouped by their product's hierarchy path. GroupBy keeps groups in the
            // order their first member appears in the dictionary's enumeration, and keeps members
            // in that order too.
            var groupIds = products.GroupBy(g => g.Key.Key.GroupsHierarchyPath);

            foreach (var productsGroup in groupIds)
            {
                string groupName = string.Empty;

                // The group title is chosen as follows. A null or empty path gets a fixed label. A
                // path without a backslash is used whole. Otherwise the last non-empty segment is
                // used, e.g. "Kitchen\Soups\" yields "Soups".
                if (string.IsNullOrEmpty(productsGroup.Key))
                {
                    groupName = $"Блюда из родительской папки";
                }
                else if (!productsGroup.Key.Contains("\\"))
                {
                    groupName = productsGroup.Key;
                }
                else
                {
                    groupName = productsGroup.Key.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries).Last();
                }

                //Add group name
                index++;
                // The group title row fills column A only, with centered style 2, and is not
                // merged.
                Row groupRow = new Row
                {
                    RowIndex = index
                };
                groupRow.Append(new Cell()
                {
                    StyleIndex = 2,
                    CellReference = $"A{index}",
                    CellValue = new CellValue(groupName),
                    DataType = CellValues.String
                });
                mySheetData.Append(groupRow);

                // One row per dish in the group follows the group's title row.
                foreach (var item in productsGroup)
                {
                    index++;
                    Row dishRow = new Row
                    {
                        RowIndex = index
                    };

                    // Names of non-null components are joined with ", " and then trailing commas
                    // and spaces are trimmed, e.g. Flour, null, Salt gives "Flour, Salt". If none
                    // remain, compoundString is empty and the composition line is left out.
                    string compoundValue = string.Empty;

                    foreach (var component in item.Value)
                    {
                        if (component == null)
                        {
                            continue;
                        }

                        compoundValue += $"{component.Name}, ";
                    }

                    // The composition text starts with a newline so it shows below the dish name
                    // inside the wrapped cell.
                    string compoundString = string.IsNullOrEmpty(compoundValue) ? string.Empty : $"\n  (Состав: {compoundValue.TrimEnd(new char[] { ',', ' ' })})";

                    // Missing nutrition values show as 0. Present ones are rounded to one decimal
                    // with Math.Round's default to-even rule, so 2.25 becomes 2.2 and 2.35 becomes
                    // 2.4.
                    decimal fibersAmount = item.Key.Key.FiberAmount == null ? decimal.Zero : Math.Round(item.Key.Key.FiberAmount.Value, 1);
                    decimal fatAmount = item.Key.Key.FatAmount == null ? decimal.Zero : Math.Round(item.Key.Key.FatAmount.Value, 1);
                    decimal carbohydrateAmount = item.Key.Key.CarbohydrateAmount == null ? decimal.Zero : Math.Round(item.Key.Key.CarbohydrateAmount.Value, 1);
                    decimal energyAmount = item.Key.Key.EnergyAmount == null ? decimal.Zero : Math.Round(item.Key.Key.EnergyAmount.Value, 1);

                    // Column A text has up to four lines: name, optional composition, amounts per
                    // 100 g, and energy per 100 g.
                    Cell productNameCell = new Cell()
                    {
                        StyleIndex = 1,
                        CellReference = $"A{index}",
                        CellValue = new CellValue($"{item.Key.Key.Name}{compoundString}\nВ 100г: белки - {fibersAmount} г, жиры - {fatAmount} г, углеводы - {carbohydrateAmount} г\nЭнергетическая ценность на 100г, ккал: {energyAmount}"),
                        DataType = CellValues.String
                    };
                    dishRow.Append(productNameCell);

                    // A null or empty description is replaced by a fixed placeholder text.
                    Cell productPrepareMethodCell = new Cell()
                    {
                        StyleIndex = 1,
                        CellReference = $"B{index}",
                        CellValue = new CellValue(!string.IsNullOrEmpty(item.Key.Key.Description) ? item.Key.Key.Description : "Не задан"),

                        DataType = CellValues.String
                    };
                    dishRow.Append(productPrepareMethodCell);

                    // Yield comes from the string paired with the product in the key; a null or
                    // empty string gives "0".
                    Cell productYieldCell = new Cell()
                    {
                        StyleIndex = 1,
                        CellReference = $"C{index}",
                        CellValue = new CellValue(!string.IsNullOrEmpty(item.Key.Value) ? item.Key.Value : "0"),

                        DataType = CellValues.String
                    };
                    dishRow.Append(productYieldCell);

                    // The price cell is typed String like every other cell here, so it is stored
                    // in the file as text rather than as a number.
                    Cell productPriceCell = new Cell()
                    {
                        StyleIndex = 1,
                        CellReference = $"D{index}",
                        CellValue = new CellValue(item.Key.Key.SalePrice),
                        DataType = CellValues.String
                    };
                    dishRow.Append(productPriceCell);

                    mySheetData.Append(dishRow);
                }
            }

            // The sheet is named "Outgoing invoices"; the boolean result decides which dialog
            // appears.
            if (CreateSpreadsheetWorkbook(fileFullName, "Outgoing invoices", mySheetData, ref errorString))
            {
                MessageBox.Show($"Файл успешно сформирован!\n{fileFullName}", "Информация", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                // On failure the dialog shows errorString, which is the "ERROR" prefix followed by
                // the exception message.
                MessageBox.Show($"Error:\n{errorString}", "Error");
            }

            Logger.NewLineFromSymbol('=');
        }
    }
}
