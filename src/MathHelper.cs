public class MathHelper
{
	/// <summary>
	/// A copy of one row of the array.
	/// </summary>
	public static T[] get2DArrayLine<T>(T[,] array, int line)
	{
		T[] row = new T[array.GetLength(1)];
		for (int i = 0; i < row.Length; i++)
		{
			row[i] = array[line, i];
		}
		return row;
	}
}
