namespace Aztec {
    using System.Collections;
    using SELTANIA.Vision;
	public class FloodFiller{
		private GridPoint seed = null;
        private SELTANIA.Vision.RImage image = null;

		private ArrayList queue = new ArrayList();

		public FloodFiller(SELTANIA.Vision.RImage image0, GridPoint seedPoint, bool resetMarks)
		{
			seed = seedPoint;
			image = image0;
            if (resetMarks) image.ResetMarks();
			image.MarkPoint(seedPoint);
			queue.Add(seedPoint);
		}

        /// <summary>
        /// Takes the next point in breadth-first order and returns null once the queue is empty.
        /// All 8 neighbours are marked so they are looked at only once, but only white ones are
        /// queued. The seed is marked when the filler is made.
        /// </summary>
        public GridPoint Next() {
			if(queue.Count == 0)return null;
			
                GridPoint pt = (GridPoint) queue[0];
			queue.RemoveAt(0);
			for(int i=1; i<=8; i++){
                    GridPoint pt2 = image.Neighbor(pt, i);
				if(pt2 != null && !(image.IsMarked(pt2))){
					image.MarkPoint(pt2);
					if(image.GetPixel(pt2) == SELTANIA.Vision.RImage.White){
						queue.Add(pt2);
					}
				} 

			}
			return pt;
		}
	}
}
