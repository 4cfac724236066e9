/*
 * Draws one money segment as a line sprite from From toward To and labels it with the money value
 * and time, without a shadow. Setting DataMoney triggers the redraw, so From and To must be set
 * first.
 */
using UnityEngine;

namespace E
{
	public class UICtrlItemMoneyChartLine:UICtrlViewItemBase<UIViewItemMoneyChartLine>
	{
		private Vector3 _from;
		private Vector3 _to;
		private IndexMoneyChart _datamoney;
		
		public Vector3 From {
			set{ _from = value; }
		}
		
		public Vector3 To {
			set{ _to = value; }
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

		public void  UpdatemoneyItem()
		{
			
			float xDelt= _to.x-_from.x;
			float yDelt=_to.y-_from.y;
			// Angle and length follow the same +90 and +1 rules as UICtrlItemChartLine.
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
		}
	}
}
