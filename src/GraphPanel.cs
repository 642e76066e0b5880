/*
 * Draws and animates a force-directed graph of labelled nodes and directed, weighted edges in an
 * AWT panel. Callers build the graph with addNode and addEdge, which look nodes up by label. They
 * then call start, which launches a thread whose run loop calls relax to move the nodes and
 * repaint to redraw them. relax and update are both synchronized on the panel, so a layout step
 * and a paint never overlap. The mouse handlers let the user press, drag and release the nearest
 * node, which relax leaves unmoved while it is held in pick.
 */
using System;
using com.ms.vjsharp.cor;
namespace PatentNet
{
	[JavaInterfaces("3;java/lang/Runnable;java/awt/event/MouseListener;java/awt/event/MouseMotionListener;")]
	[JavaFlags(32)]
	public class GraphPanel : java.awt.Panel, java.lang.Runnable, java.awt.@event.MouseListener, java.awt.@event.MouseMotionListener
	{
		/// <summary>
		/// Number of used slots in nodes; indices 0..nnodes-1 are what Edge.from and Edge.to refer
		/// to.
		/// </summary>
		[JavaFlags(0)]
		public int nnodes;
		[JavaFlags(0)]
		public Node[] nodes;
		[JavaFlags(0)]
		public int nedges;
		[JavaFlags(0)]
		public Edge[] edges;
		/// <summary>
		/// run() keeps looping only while this field still refers to its own thread, so start and
		/// stop end a running loop by replacing or clearing it.
		/// </summary>
		[JavaFlags(0)]
		public java.lang.Thread relaxer;
		[JavaFlags(0)]
		public bool relaxing;
		[JavaFlags(0)]
		public bool weight;
		[JavaFlags(0)]
		public bool force_center;
		/// <summary>
		/// wall, spring, repulsion, gravity and force_center each switch one force term in relax on
		/// or off.
		/// </summary>
		[JavaFlags(0)]
		public bool wall;
		[JavaFlags(0)]
		public bool spring;
		[JavaFlags(0)]
		public bool repulsion;
		[JavaFlags(0)]
		public bool gravity;
		/// <summary>
		/// Node chosen by the last mousePressed; relax never moves it, and update draws it and its
		/// edges in highlight colours. It stays set after release.
		/// </summary>
		[JavaFlags(0)]
		public Node pick;
		/// <summary>
		/// Saves the picked node's fixed flag while the drag forces it to true, so mouseReleased
		/// can restore it.
		/// </summary>
		[JavaFlags(0)]
		public bool pickfixed;
		[JavaFlags(0)]
		public java.awt.Image offscreen;
		[JavaFlags(0)]
		public java.awt.Dimension offscreensize;
		[JavaFlags(0)]
		public java.awt.Graphics offgraphics;
		[JavaFlags(16)]
		public readonly java.awt.Color fixedColor;
		[JavaFlags(16)]
		public readonly java.awt.Color selectColor;
		[JavaFlags(16)]
		public readonly java.awt.Color edgeColor;
		[JavaFlags(16)]
		public readonly java.awt.Color nodeColor;
		[JavaFlags(16)]
		public readonly java.awt.Color stressColor;
		[JavaFlags(16)]
		public readonly java.awt.Color arcColor1;
		[JavaFlags(16)]
		public readonly java.awt.Color arcColor2;
		[JavaFlags(16)]
		public readonly java.awt.Color arcColor3;
		[JavaFlags(0)]
		public GraphPanel() : base()
		{
			// Capacity is fixed at 10000 nodes and 10000 edges; the add methods write at the
			// current count index and do not grow these arrays.
			this.nodes = new Node[10000];
			this.edges = new Edge[10000];
			// relaxing gates relax() in run().
			this.relaxing = true;
			this.weight = true;
			this.force_center = true;
			this.wall = true;
			this.spring = true;
			this.repulsion = true;
			this.gravity = false;
			this.fixedColor = java.awt.Color.red;
			this.selectColor = java.awt.Color.pink;
			this.edgeColor = java.awt.Color.black;
			this.nodeColor = new java.awt.Color(250, 220, 100);
			this.stressColor = java.awt.Color.red;
			this.arcColor1 = java.awt.Color.black;
			this.arcColor2 = java.awt.Color.pink;
			this.arcColor3 = java.awt.Color.red;
			// Only press and release events are registered here; mousePressed adds the motion
			// listener and mouseReleased removes it, so drags are seen only while a button is
			// held.
			this.addMouseListener(this);
		}
		/// <summary>
		/// Linear scan for the first node whose label matches, ignoring case with ordinal rules;
		/// returns -1 if none, so "Foo" and "foo" name one node.
		/// </summary>
		[JavaFlags(0)]
		public virtual int findNode(string lbl)
		{
			for (int i = 0; i < this.nnodes; i++)
				if (string.Equals(this.nodes[i].lbl, lbl, StringComparison.OrdinalIgnoreCase))
					return i;
			return -1;
		}
		
		/// <summary>
		/// Direction matters: an edge 2-&gt;5 is not found by findEdge(5, 2).
		/// </summary>
		[JavaFlags(0)]
		public virtual Edge findEdge(int from, int to)
		{
			for (int i = 0; i < this.nedges; i++)
				if (this.edges[i].from == from && this.edges[i].to == to)
					return this.edges[i];
			return null;
		}
		
		/// <summary>
		/// Returns the existing index if the label is already present, otherwise appends a new node
		/// and returns its index, so repeated calls add nothing.
		/// </summary>
		[JavaFlags(0)]
		public virtual int addNode(string lbl)
		{
			int n;
			if ((n = this.findNode(lbl)) < 0)
			{
				Node node;
				node = new Node();
				// New nodes start at a random point in a 1000 by 1000 square; the wall step in
				// relax pulls any outside the panel back inside.
				node.x = 1000 * java.lang.Math.random();
				node.y = 1000 * java.lang.Math.random();
				node.lbl = lbl;
				this.nodes[this.nnodes] = node;
				return this.nnodes++;
			}
			return n;
		}
		
		[JavaFlags(0)]
		public virtual void addEdge(string from, string to)
		{
			this.addEdge(from, to, 100);
		}
		
		/// <summary>
		/// Both labels must already name nodes; unknown labels and self-loops are ignored, and
		/// repeating an existing from-&gt;to pair only raises its weight by one.
		/// </summary>
		[JavaFlags(0)]
		public virtual void addEdge(string from, string to, int len)
		{
			int i;
			int j;
			if ((i = this.findNode(from)) > -1 && (j = this.findNode(to)) > -1 
				&& i != j)
			{
				Edge e;
				if ((e = this.findEdge(i, j)) != null)
				{
					e.weight = e.weight + 1;
				}
				else
				{
					e = new Edge();
					e.from = this.findNode(from);
					e.to = this.findNode(to);
					e.len = len;
					e.weight = 1;
					this.edges[this.nedges++] = e;
				}
			}
		}
		
		/// <summary>
		/// Runs on the relaxer thread, calling relax when relaxing is set and repainting on every
		/// pass, with a 10 ms sleep between passes.
		/// </summary>
		public virtual void run()
		{
			java.lang.Thread current;
			current = java.lang.Thread.currentThread();
			// The loop ends when stop() clears relaxer, start() replaces it, or the sleep is
			// interrupted.
			while (this.relaxer == current)
			{
				if (this.relaxing)
					this.relax();
				this.repaint();
				try
				{
					java.lang.Thread.sleep(10);
				}
				catch (java.lang.InterruptedException)
				{
					break;
				}
			}
		}
		
		/// <summary>
		/// One layout step: each node first gets its own terms (walls, pull to centre, gravity),
		/// then a spring or repulsion force is applied for every ordered pair of distinct nodes.
		/// </summary>
		[JavaFlags(32)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void relax()
		{
			java.awt.Dimension size;
			double cx, cy;
			size = this.getSize();
			// Integer division happens before widening to double, so a width of 401 gives cx =
			// 200.
			cx = size.width / 2;
			cy = size.height / 2;
			for (int i = 0; i < this.nnodes; i++)
			{
				Node n0;
				double dx, dy;
				double r, f, fx, fy;
				n0 = this.nodes[i];
				if (this.wall)
				{
					if (n0.x < 10)
						n0.x = 10;
					if (n0.x > (size.width - 10))
						n0.x = size.width - 10;
					if (n0.y < 10)
						n0.y = 10;
					if (n0.y > (size.height - 10))
						n0.y = size.height - 10;
				}
				if (this.force_center)
				{
					dx = n0.x - cx;
					dy = n0.y - cy;
					r = java.lang.Math.sqrt(dx * dx + dy * dy);
					// The pull grows with the square of the distance: a node 100 px right of
					// centre moves 0.0001*100*100 = 1 px left per step.
					f = 0.0001;
					f *= r;
					fx = f * dx;
					fy = f * dy;
					if (this.pick != this.nodes[i])
					{
						n0.x -= fx;
						n0.y -= fy;
					}
				}
				if (this.gravity)
					n0.y += 1;
			}
			// Each unordered pair is visited twice, as (i, j) and (j, i), and each visit moves
			// both nodes.
			for (int i = 0; i < this.nnodes; i++)
			{
				Node n1;
				n1 = this.nodes[i];
				for (int j = 0; j < this.nnodes; j++)
				{
					Node n2;
					double dx, dy;
					double l, f, fx, fy;
					if (i == j)
						continue;
					n2 = this.nodes[j];
					dx = n1.x - n2.x;
					dy = n1.y - n2.y;
					l = java.lang.Math.sqrt(dx * dx + dy * dy);
					// Distance is floored at 1 so that -10/(l*l) stays bounded when nodes overlap.
					if (l < 1)
						l = 1;
					f = 0;
					Edge e;
					// The spring applies only for an i->j edge. A pair joined only by j->i gets
					// the spring on its (j, i) visit and repulsion on this one.
					if ((e = this.findEdge(i, j)) != null)
					{
						if (this.spring)
						{
							double s;
							s = 0.001;
							// With l = 200, len = 100 and dx = 200, f = 0.1 and fx = 20, so n1 and
							// n2 each move 20 px toward the other.
							f = (l - e.len) * s;
						}
					}
					else if (this.repulsion)
						f = -10 / (l * l);
					// For repulsion f is negative, so the same update pushes the nodes apart: at l
					// = 10 along x each moves 1 px away.
					fx = f * dx;
					fy = f * dy;
					if (this.pick != n1)
					{
						n1.x -= fx;
						n1.y -= fy;
					}
					if (this.pick != n2)
					{
						n2.x += fx;
						n2.y += fy;
					}
				}
			}
		}
		
		/// <summary>
		/// Draws a box sized to the label (text width + 10 by font height + 4), centred on the
		/// node's truncated position, outlined in black, with the text inset about 5 px from the
		/// left.
		/// </summary>
		public virtual void paintNode(java.awt.Graphics g, Node n, java.awt.FontMetrics fm)
		{
			int cx, cy;
			cx = (int)n.x;
			cy = (int)n.y;
			// The picked node uses selectColor; otherwise a fixed node uses fixedColor and any
			// other node uses nodeColor.
			g.setColor(n != this.pick ? !n.@fixed ? this.nodeColor : this.fixedColor : this.selectColor);
			int w, h;
			w = fm.stringWidth(n.lbl) + 10;
			h = fm.getHeight() + 4;
			g.fillRect(cx - w / 2, cy - h / 2, w, h);
			g.setColor(java.awt.Color.black);
			g.drawRect(cx - w / 2, cy - h / 2, w - 1, h - 1);
			g.drawString(n.lbl, cx - (w - 10) / 2, cy - (h - 4) / 2 + fm.getAscent());
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override void update(java.awt.Graphics g)
		{
			java.awt.Dimension d;
			d = this.getSize();
			// The buffer is recreated on the first paint and whenever the panel size changes; the
			// old Graphics is disposed before it is replaced.
			if (this.offscreen == null || d.width != this.offscreensize.width 
				|| d.height != this.offscreensize.height)
			{
				this.offscreen = this.createImage(d.width, d.height);
				this.offscreensize = d;
				if (this.offgraphics != null)
					this.offgraphics.dispose();
				this.offgraphics = this.offscreen.getGraphics();
				this.offgraphics.setFont(this.getFont());
			}
			// Draws edges, then weight labels, then nodes, so the nodes cover the edge ends.
			this.offgraphics.setColor(this.getBackground());
			this.offgraphics.fillRect(0, 0, d.width, d.height);
			for (int i = 0; i < this.nedges; i++)
			{
				Edge e;
				int x1, y1, x2, y2;
				double l;
				double v1x, v1y;
				int[] tx, ty;
				double cs, sn;
				e = this.edges[i];
				x1 = (int)this.nodes[e.from].x;
				y1 = (int)this.nodes[e.from].y;
				x2 = (int)this.nodes[e.to].x;
				y2 = (int)this.nodes[e.to].y;
				l = java.lang.Math.sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));
				if (this.pick != this.nodes[e.from] && this.pick != this.nodes[e.to])
					this.offgraphics.setColor(this.edgeColor);
				else
					this.offgraphics.setColor(java.awt.Color.blue);
				this.offgraphics.drawLine(x1, y1, x2, y2);
				// v1 is a 15 px vector from the to-node back toward the from-node. Rotating it
				// both ways gives the two barbs, so the head points at the to-node.
				v1x = 15 * (x1 - x2) / l;
				v1y = 15 * (y1 - y2) / l;
				tx = new int[3];
				ty = new int[3];
				// The arrow tip sits one third of the way from the to-node toward the from-node.
				tx[0] = x2 + (x1 - x2) / 3;
				ty[0] = y2 + (y1 - y2) / 3;
				cs = java.lang.Math.cos(0.2617993877991494);
				sn = java.lang.Math.sin(0.2617993877991494);
				tx[1] = (int)(tx[0] + v1x * cs - v1y * sn);
				ty[1] = (int)(ty[0] + v1x * sn + v1y * cs);
				tx[2] = (int)(tx[0] + v1x * cs + v1y * sn);
				ty[2] = (int)(ty[0] - v1x * sn + v1y * cs);
				this.offgraphics.fillPolygon(new java.awt.Polygon(tx, ty, 3));
			}
			if (this.weight)
			{
				for (int i = 0; i < this.nedges; i++)
				{
					Edge e;
					int x1, y1, x2, y2;
					string wt;
					e = this.edges[i];
					x1 = (int)this.nodes[e.from].x;
					y1 = (int)this.nodes[e.from].y;
					x2 = (int)this.nodes[e.to].x;
					y2 = (int)this.nodes[e.to].y;
					wt = e.weight.ToString();
					if (this.pick != this.nodes[e.from] && this.pick != this.nodes[e.to])
						this.offgraphics.setColor(java.awt.Color.pink);
					else
						this.offgraphics.setColor(java.awt.Color.red);
					// The weight text is drawn at the arrow tip; it is red when the edge touches
					// the picked node.
					this.offgraphics.drawString(wt, x2 + (x1 - x2) / 3, y2 + (y1 - y2) / 3);
					this.offgraphics.setColor(this.edgeColor);
				}
			}
			java.awt.FontMetrics fm;
			fm = this.offgraphics.getFontMetrics();
			for (int i = 0; i < this.nnodes; i++)
				this.paintNode(this.offgraphics, this.nodes[i], fm);
			g.drawImage(this.offscreen, 0, 0, null);
		}
		
		public virtual void mouseClicked(java.awt.@event.MouseEvent e)
		{
		}
		
		/// <summary>
		/// Picks the node nearest the press by squared distance; bd starts at MAX_VALUE so the
		/// first node always wins its comparison. With no nodes, pick keeps its earlier value.
		/// </summary>
		public virtual void mousePressed(java.awt.@event.MouseEvent e)
		{
			this.addMouseMotionListener(this);
			double bd;
			int x, y;
			bd = java.lang.Double.MAX_VALUE;
			x = e.getX();
			y = e.getY();
			for (int i = 0; i < this.nnodes; i++)
			{
				Node n;
				n = this.nodes[i];
				double d;
				d = (n.x - x) * (n.x - x) + (n.y - y) * (n.y - y);
				if (d < bd)
				{
					this.pick = n;
					bd = d;
				}
			}
			if (this.pick != null)
			{
				// Marks the node fixed for the drag and snaps it to the cursor.
				this.pickfixed = this.pick.@fixed;
				this.pick.@fixed = true;
				this.pick.x = x;
				this.pick.y = y;
			}
			this.repaint();
			e.consume();
		}
		
		public virtual void mouseReleased(java.awt.@event.MouseEvent e)
		{
			this.removeMouseMotionListener(this);
			if (this.pick != null)
			{
				this.pick.x = e.getX();
				this.pick.y = e.getY();
				// Puts back the fixed flag saved in mousePressed.
				this.pick.@fixed = this.pickfixed;
			}
			this.repaint();
			e.consume();
		}
		
		public virtual void mouseEntered(java.awt.@event.MouseEvent e)
		{
		}
		
		public virtual void mouseExited(java.awt.@event.MouseEvent e)
		{
		}
		
		public virtual void mouseDragged(java.awt.@event.MouseEvent e)
		{
			if (this.pick != null)
			{
				this.pick.x = e.getX();
				this.pick.y = e.getY();
			}
			this.repaint();
			e.consume();
		}
		
		public virtual void mouseMoved(java.awt.@event.MouseEvent e)
		{
		}
		
		/// <summary>
		/// Each call starts a new thread and makes it the relaxer; an earlier thread exits after
		/// its current pass.
		/// </summary>
		public virtual void start()
		{
			this.relaxer = new java.lang.Thread(this);
			this.relaxer.start();
		}
		
		/// <summary>
		/// The thread is not interrupted; run() leaves its loop at its next check.
		/// </summary>
		public virtual void stop()
		{
			this.relaxer = null;
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
