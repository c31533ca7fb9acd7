/// <summary>
/// A cell of the Crossword board, 0-based as on the board.
/// </summary>
public class Point {
	public int row;
	public int column;

	public Point (int row, int column) {
		this.row = row;
		this.column = column;
	}
}
