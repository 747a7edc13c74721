using UnityEngine;
using UnityEngine.UI;

public class Coin : MonoBehaviour
{
    private const float ACCELERATION = 1500f;

    private float bottom;
    private float velocity;
    private float turn;
    private bool dropping;

    public void Drop(GameObject view, float top, float width)
    {
        Image image = gameObject.AddComponent<Image>();
        image.sprite = Resources.Load<Sprite>("Images/coin");
        image.SetNativeSize();
        transform.SetParent(view.transform, false);
        transform.localPosition = new Vector3(UnityEngine.Random.Range(-width / 2, width / 2), top, 0f);

        bottom = -top;
        velocity = UnityEngine.Random.Range(0f, 300f);
        turn = UnityEngine.Random.Range(-540f, 540f);
        dropping = true;
    }

    private void Update()
    {
        if (!dropping) return;

        float dt = Time.deltaTime;
        velocity += ACCELERATION * dt;

        Vector3 position = transform.localPosition;
        position.y -= velocity * dt;
        transform.localPosition = position;

        Vector3 angles = transform.localEulerAngles;
        angles.z += turn * dt;
        transform.localEulerAngles = angles;

        if (position.y < bottom)
        {
            dropping = false;
            Object.Destroy(gameObject);
        }
    }
}
