namespace symmetry
{
    /// <summary>
    /// The second chart window: Draw_graph opened on the bars grouped by class (narisiObjekte).
    /// </summary>
    public class Draw_graph_2 : Draw_graph
    {
        /// <summary>
        /// Puts the window on the chart by class, where it stays on repaint and resize until
        /// Tools picks Histogram or Graph.
        /// </summary>
        public void inicialiseS(Strokes1 allStrokes) {
            menuItem5.Checked = false;
            narisiObjekte();
        }
    }
}
