/*
 * Animates the material's _TintColor along a gradient: doEffect clears it to transparent black,
 * Update samples the gradient at scaled elapsed time, and reset restarts that time.
 */
using UnityEngine;

public class FgtMaterialGradient : BaseRecycleAbleEffect
{
	public Gradient Gradient;
	public float timeMultiplier = 1f;
    private Color curColor;
    private float time;

    protected override void doEffect()
    {
        GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0, 0, 0, 0));
    }

    void Update()
	{
		time += Time.deltaTime * timeMultiplier;

        curColor = Gradient.Evaluate(time);
        GetComponent<Renderer>().material.SetColor("_TintColor", curColor);
    }

    public override void reset()
    {
        time = 0f;
    }
}
