/*
 * One pooled month-chart item. It draws a line sprite from From toward To, places its marker and
 * value/time labels at From's height, and hands both points to the ItemDrawShadow quad. Setting
 * Data (counts) or DataMoney (money) triggers the redraw, so From and To must be set first.
 */
using UnityEngine;

namespace E
{
	public class UICtrlItemChartLine:UICtrlViewItemBase<UIViewItemChartLine>
	{
		private Vector3 _from;
		private Vector3 _to;
		private IndexChart _data;//计数
		private IndexMoneyChart _datamoney;//金额

		
		public Vector3 From {
			set{ _from = value; }
		}

		public Vector3 To {
			set{ _to = value; }
		}
		
		public IndexChart Data {
			set{
				_data = value;
				UpdatecountItem();
			}
		}
		public IndexMoneyChart DataMoney {
			set{
				_datamoney = value;
				UpdatemoneyItem();
			}
		}
		
		public override bool Init(Transform parent, Vector3 pos)
		{
			if(!base.Init(parent, pos))
				return false;
			
			return true;
		}	
		//计数的
		public void  UpdatecountItem()
		{
			float xDelt= _to.x-_from.x;
			float yDelt=_to.y-_from.y;
			// The +90 turns a sprite stretched along its height toward To. From (0,0) to (95,95)
			// gives 45+90=135 degrees and a height of round(134.35+1)=135. A zero-length segment
			// gives 90 degrees and a height of 1.
			float targetAngleZ=Mathf.Atan2(yDelt, xDelt)*Mathf.Rad2Deg+90;
			float hypotenuse=Mathf.Sqrt(Mathf.Pow(yDelt, 2)+Mathf.Pow(xDelt, 2))+1;
			if(hypotenuse<0){
				hypotenuse=0;
			}
			_cachedView.LineSprite.transform.localPosition=new Vector3(0,_from.y,0);
			_cachedView.pos.localPosition=new Vector3(0,_from.y,0);
			_cachedView.tipnum.text=_data.count.ToString();
			_cachedView.time.text=_data.time;
			_cachedView.LineSprite.height=Mathf.RoundToInt(hypotenuse);
			_cachedView.LineSprite.transform.localEulerAngles=new Vector3 (0, 0, targetAngleZ);			
			// To goes first because the shadow's From setter rebuilds its mesh at once.
			_cachedView.drawshadow.To =_to;
			_cachedView.drawshadow.From=_from;

		}
		public void HideShadow()
		{
			_cachedView.drawshadow.gameObject.SetActive (false);
		}
		public void ShowShadow()
		{
			_cachedView.drawshadow.gameObject.SetActive (true);
		}
		public void  UpdatemoneyItem()
		{
		
			float xDelt= _to.x-_from.x;
			float yDelt=_to.y-_from.y;
			float targetAngleZ=Mathf.Atan2(yDelt, xDelt)*Mathf.Rad2Deg+90;
			float hypotenuse=Mathf.Sqrt(Mathf.Pow(yDelt, 2)+Mathf.Pow(xDelt, 2))+1;
			if(hypotenuse<0){
				hypotenuse=0;
			}
			_cachedView.LineSprite.transform.localPosition=new Vector3(0,_from.y,0);
			_cachedView.pos.localPosition=new Vector3(0,_from.y,0);
			_cachedView.tipnum.text=_datamoney.money.ToString();
			_cachedView.time.text=_datamoney.time;
			_cachedView.LineSprite.height=Mathf.RoundToInt(hypotenuse);
			_cachedView.LineSprite.transform.localEulerAngles=new Vector3 (0, 0, targetAngleZ);			
			_cachedView.drawshadow.To =_to;
			_cachedView.drawshadow.From=_from;
			
		}
	}
}
