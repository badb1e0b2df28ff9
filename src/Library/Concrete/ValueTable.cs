/*
 * Stores a grid of doubles with numeric row and column headers and reads values back either by
 * index or by header value, using linear or bilinear interpolation. Every array is one larger than
 * its count and is used from index 1, leaving index 0 unused, so the setters fill positions 1 to
 * count and GetValue(int,int) takes 1-based indices. The header setters must run before any lookup
 * by value, and the bracketing search assumes headers in ascending order.
 */
namespace EvleTix.Library.Concrete
{
    internal class ValueTable
    {
        private int rows;
        private int columns;
        private double[] RowHeader;
        private double[] ColHeader;
        private double[,] Values;

        internal ValueTable(int Rows,int Columns)
        {
            rows = Rows;
            columns = Columns;
            RowHeader = new double[rows+1];
            ColHeader = new double[columns+1];
            Values = new double[rows + 1, columns + 1];
        }

        /// <summary>
        /// Takes the first `columns` values in order. Extra values are ignored, and too few throw
        /// IndexOutOfRangeException.
        /// </summary>
        internal void SetColumnsHeader(params double[] values)
        {
            for (int i=1;i<columns+1;i++)
            {
                ColHeader[i]=values[i-1];
            }
        }

        internal void SetRowsHeader(params double[] values)
        {
            for (int i = 1; i < rows + 1; i++)
            {
                RowHeader[i] = values[i - 1];
            }
        }

        internal void SetRowValues(int row,params double[] values)
        {
            for (int i = 1; i < columns + 1; i++)
            {
                Values[row,i] = values[i - 1];
            }
        }

        internal double GetValue(int row,int column)
        {
            return Values[row, column];
        }

        /// <summary>
        /// On each axis, a value equal to a header, or above the last header, pins that axis to one
        /// index. A value strictly between headers i and i+1 gives that pair. A value below the
        /// first header leaves the initial index 1. Example: row headers 1 and 2, column headers 10
        /// and 20, rows (2, 4) and (6, 8). At (1.5, 15) the code gets R1 = 4 and R2 = 6, so the
        /// result is 5.
        /// </summary>
        internal double GetValue(double rowValue,double columnValue)
        {
            int row1=1,row2=1;
            int col1=1,col2 = 1;
            double result;

            for (int i=1;i<rows+1;i++)
            {
                if (rowValue == RowHeader[i]||(i==rows&&rowValue>RowHeader[i]))
                {
                    row1 = i;
                    row2 = i;
                    break;
                }
                else if (i<rows&&rowValue>RowHeader[i]&&rowValue<RowHeader[i+1])
                {
                    row1 = i;
                    row2 = i + 1;
                }
            }

            for(int i=1;i<columns+1;i++)
            {
                if (columnValue == ColHeader[i]||(i==columns&&columnValue>ColHeader[i]))
                {
                    col1 = i;
                    col2 = i;
                    break;
                }
                else if (i<columns&&columnValue>ColHeader[i] && columnValue < ColHeader[i+1])
                {
                    col1 = i;
                    col2 = i + 1;
                }
            }

            if (row1 == row2 && col1 == col2)
            {
                result = GetValue(row1, col1);
            }
            else if (row1 == row2)
            {
                result = Values[row1, col1] + (Values[row1, col2] - Values[row1, col1]) * (columnValue - ColHeader[col1]) / (ColHeader[col2] - ColHeader[col1]);
            }
            else if (col1 == col2)
            {
                result = Values[row1, col1] + (Values[row2, col1] - Values[row1, col1]) * (rowValue - RowHeader[row1]) / (RowHeader[row2] - RowHeader[row1]);
            }
            else
            {
                double R1, R2;
                double v1 = GetValue(row1, col1);
                double v2 = GetValue(row2, col1);
                R1 = v1 + (v2 - v1) * (rowValue - RowHeader[row1]) / (RowHeader[row2] - RowHeader[row1]);
                v1 = GetValue(row1, col2);
                v2 = GetValue(row2, col2);
                R2 = v1 + (v2 - v1) * (rowValue - RowHeader[row1]) / (RowHeader[row2] - RowHeader[row1]);
                result = R1 + (R2 - R1) * (columnValue - ColHeader[col1]) / (ColHeader[col2] - ColHeader[col1]);
            }

            return result;
        }
    }
}
